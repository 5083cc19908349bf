/*
 * Holds a building's sizing values and counts, fixed-capacity arrays of zone, system and plant
 * objects with matching name arrays, and economic, weather, rate and user-information objects, and
 * fills the zone array from a whitespace-delimited text file. The constructor sets sizing defaults
 * and derives floor area from tons and area per ton. readindefaults_load reads a zone count,
 * optionally creates that many zones, skips a fixed header, then walks one block per zone in a
 * fixed order: name, section counts, zone values, two schedule rows, surface, partition, slab and
 * people lines, two load lines, eight monthly rows and five hourly rows. The section counts read
 * near the top of each block decide how many lines the middle of that block consumes, so the file
 * and those counts must agree line for line. Values are recognised only by their column position
 * on a line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using System.Xml.Linq;

namespace ZoneLoadsLib
{
    public partial class BuildingData
    {
        /// <summary>
        /// Stored as a double; the constructor starts it at 1.0 and readindefaults_load does not
        /// change it.
        /// </summary>
        public double nstoreys;
        public int buildingtype;
        /// <summary>
        /// Floor area per ton; the constructor multiplies it by tons once to get sqft, so changing
        /// either field later does not update sqft by itself.
        /// </summary>
        public double sqftperton;
        /// <summary>
        /// Derived only in the constructor, as tons × sqftperton; with the defaults that is 200 ×
        /// 350 = 70,000.
        /// </summary>
        public double sqft;
        public double tons;
        /// <summary>
        /// IsGenerated and HasChanged both start false in the constructor; readindefaults_load does
        /// not set either of them.
        /// </summary>
        public bool IsGenerated;
        public bool HasChanged;
        /// <summary>
        /// Set from the first token of the defaults file; readindefaults_load then treats
        /// zones[0..nzones-1] as the live entries, so it must not exceed the 100 slots of zones or
        /// the zone loop throws IndexOutOfRangeException.
        /// </summary>
        public int nzones;
        /// <summary>
        /// Counts that go with systems (51 slots) and plants (6 slots); readindefaults_load leaves
        /// both unchanged.
        /// </summary>
        public int nsystems;
        public int nplants;

        public int title1;
        public int title2;
        public int title3;
        public string savefilename;
        public string path;
        public bool simplemode;

        public double tempelecinput;
        private double tempelecoutput;
        /// <summary>
        /// The arrays start with every slot null, so an entry must be created before its members
        /// are touched; readindefaults_load creates zone entries only when generatecode is
        /// positive.
        /// </summary>
        public ZoneDatas[] zones = new ZoneDatas[100];
        public SystemDatas[] systems = new SystemDatas[51];
        public PlantDatas[] plants = new PlantDatas[6];
        /// <summary>
        /// Name arrays sized the same as zones, plants and systems (100, 6 and 51), so the same
        /// index bounds apply to a name and its data entry.
        /// </summary>
        public string[] znames = new string[100];
        public string[] pnames = new string[6];
        public string[] snames = new string[51];
        /// <summary>
        /// These four objects are created with the BuildingData instance, so they are non-null
        /// until a caller assigns something else to them.
        /// </summary>
        public EconomicDatas Econ = new EconomicDatas();
        public WeatherDatas Wth = new WeatherDatas();
        public AllAllRateDatas aard = new AllAllRateDatas();
        public UserInformation userinfo = new UserInformation();

        /// <summary>
        /// One flag per report, 19 slots, all false until set.
        /// </summary>
        public bool[] reportswitch = new bool[19];
        /// <summary>
        /// Sets sizing defaults before any file is read: one storey, building type 0, 200 tons at
        /// 350 sq ft per ton, and both status flags false.
        /// </summary>
        public BuildingData()
        {
            this.nstoreys = 1.0;
            this.buildingtype = 0;
            this.sqftperton = 350.0;
            this.tons = 200.0;
            // Must come after tons and sqftperton are assigned; moved above them it would multiply
            // the fields' default zeros and leave sqft at 0.
            this.sqft = this.tons * this.sqftperton;
            this.IsGenerated = false;
            this.HasChanged = false;
        }

        /// <summary>
        /// Reads one zone-defaults text file into zones[0..nzones-1], consuming a fixed line layout
        /// per zone. Any short line, missing line or non-numeric token throws. No value after the
        /// failing point is read. Decimal values are parsed with the invariant culture.
        /// </summary>
        public void readindefaults_load(string defaultfilename, int generatecode)
        {
            // Shared by every line read: reset to 0 before each line and advanced for every token,
            // so a value's meaning depends only on its column.
            int tokenIndex;
            // The using block closes the reader even when a parse error or a missing line throws
            // partway through, and zones already filled before that point keep their new values.
            using (StreamReader streamReader = new StreamReader(defaultfilename))
            {
                // First line: only its first token is used, as the zone count. On an empty file
                // ReadLine returns null and the Split call throws.
                string line = streamReader.ReadLine();
                // Splitting on a tab and on runs of one to three spaces with RemoveEmptyEntries
                // leaves only non-empty tokens, so extra blanks between numbers do not shift the
                // columns.
                string[] zoneCountTokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                tokenIndex = 0;
                // tokenIndex advances for every token, so each value is identified purely by its position
                // on the line.
                for (int i = 0; i < zoneCountTokens.Length; i++)
                {
                    string token = zoneCountTokens[i];
                    if (token.Trim() != "" && token.Trim() != " ")
                    {
                        if (tokenIndex == 0)
                        {
                            // Parsed with Convert.ToInt32, so a count written as 3.0 throws
                            // FormatException instead of being truncated.
                            this.nzones = Convert.ToInt32(token);
                        }
                    }
                    // Advanced outside the blank check, so any token that is skipped as blank
                    // still takes up a column.
                    tokenIndex++;
                }

                // With generatecode 0 or negative no zones are created, so zones[0..nzones-1] must
                // already hold objects, otherwise the first ZoneName assignment throws
                // NullReferenceException.
                if (generatecode > 0)
                {
                    for (int i = 0; i < this.nzones; i++)
                    {
                        // A fresh ZoneDatas replaces any zone already in that slot, discarding its
                        // earlier data; slots at or beyond nzones keep their previous contents.
                        this.zones[i] = new ZoneDatas();
                    }
                }

                // Skips five header lines after the count line without checking them, so the first
                // zone's name must sit exactly on the seventh line of the file.
                for (int i = 0; i < 5; i++)
                {
                    line = streamReader.ReadLine();
                }
                // Each zone block spans 20 fixed lines plus one line per surface, partition, slab
                // and people type; for example 4 surfaces, 2 partitions, 1 slab and 1 people type
                // take 28 lines. A count that disagrees with the lines present pushes every later
                // read onto the wrong line.
                for (int i = 0; i < this.nzones; i++)
                {
                    // Zone name line; after the first and last character are removed below, a line
                    // shorter than two characters makes Remove throw ArgumentOutOfRangeException,
                    // and a null line at end of file fails the same way.
                    line = streamReader.ReadLine();
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append(line);
                    //remove the " " signs before and after from the string
                    stringBuilder.Remove(0, 1);
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);

                    // Stored without trimming, so padding between the enclosing characters stays
                    // part of ZoneName.
                    this.zones[i].ZoneName = stringBuilder.ToString();
                    // Counts line: columns 0 to 3 give the number of surface, partition, slab and
                    // people-type lines that come later in this zone's block; further columns are
                    // ignored.
                    line = streamReader.ReadLine();

                    string[] countTokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < countTokens.Length; k++)
                    {
                        string token = countTokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            if (tokenIndex == 0)
                            {
                                // A count of 0 or less makes its section below read no lines at
                                // all, so the file must hold no lines for that section.
                                this.zones[i].nSurfaces = Convert.ToInt32(token);
                            }
                            if (tokenIndex == 1)
                            {
                                this.zones[i].nPartitions = Convert.ToInt32(token);
                            }
                            if (tokenIndex == 2)
                            {
                                this.zones[i].nSlabs = Convert.ToInt32(token);
                            }
                            if (tokenIndex == 3)
                            {
                                this.zones[i].nPeopleTypes = Convert.ToInt32(token);
                            }
                        }
                        tokenIndex++;
                    }

                    line = streamReader.ReadLine();
                    // Zone-level values line: columns 0 to 2 go to Value[0..2] and any further
                    // column is ignored; for "9.5 1200 0.35" that gives Value[0] = 9.5, Value[1] =
                    // 1200 and Value[2] = 0.35.
                    string[] valueTokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < valueTokens.Length; k++)
                    {
                        string token = valueTokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            if (tokenIndex == 0)
                            {
                                // Decimal fields use the invariant culture, so a period is the
                                // decimal separator whatever the machine's regional settings.
                                this.zones[i].Value[0] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 1)
                            {
                                this.zones[i].Value[1] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 2)
                            {
                                this.zones[i].Value[2] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                        }
                        tokenIndex++;
                    }

                    line = streamReader.ReadLine();
                    string[] scheduleTokens = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < scheduleTokens.Length; k++)
                    {
                        string token = scheduleTokens[k];
                        // A whitespace-only token can survive this split; it is not stored, but
                        // tokenIndex still moves past it, so it takes up a column in data.
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            // Column k of the first schedule row goes to data[0, k]; a row with
                            // more values than the array's second dimension throws
                            // IndexOutOfRangeException.
                            this.zones[i].dzConditions.ZSLData.data[0, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Second schedule row fills data[1, k] the same way. The object behind
                    // dzConditions.ZSLData is not created here, so it must already exist on the
                    // zone.
                    line = streamReader.ReadLine();

                    string[] tokens = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzConditions.ZSLData.data[1, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    //读入Exterior Surface数据
                    if (this.zones[i].nSurfaces > 0)
                    {
                        // One line per exterior surface; each line gets a new ZEDatas that
                        // replaces the slot's earlier content, and an nSurfaces larger than the
                        // ZEData array throws IndexOutOfRangeException.
                        for (int j = 0; j < this.zones[i].nSurfaces; j++)
                        {
                            this.zones[i].dzSurfaces.ZEData[j] = new ZEDatas();
                            line = streamReader.ReadLine();
                            // Split without the single-space separator so two-character quoted
                            // codes such as "N " keep their inner space as one token; the
                            // comparisons below match on that space.
                            tokens = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                            tokenIndex = 0;
                            for (int k = 0; k < tokens.Length; k++)
                            {
                                string token = tokens[k];
                                if (token.Trim() != "" && token.Trim() != " ")
                                {
                                    if (tokenIndex == 0)
                                    {
                                        stringBuilder = new StringBuilder();
                                        stringBuilder.Append(token);
                                        //remove the " " signs before and after from the string
                                        stringBuilder.Remove(0, 1);
                                        stringBuilder.Remove(stringBuilder.Length - 1, 1);
                                        // The orientation code is compared after its enclosing
                                        // characters are stripped. "H " sets SurfaceKind 1 and
                                        // Exposure 0; every other code sets SurfaceKind 0 first
                                        // and then looks up its Exposure.
                                        if (stringBuilder.ToString() == "H ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].SurfaceKind = 1;
                                            this.zones[i].dzSurfaces.ZEData[j].Exposure = 0;
                                        }
                                        else
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].SurfaceKind = 0;
                                            // SurfaceKind 0 codes take Exposure from the sequence
                                            // N, NE, E, SE, S, SW, W, NW as 0 to 7, so "SW" gives
                                            // 5. A code outside this list keeps SurfaceKind 0 but
                                            // leaves Exposure as the new ZEDatas had it.
                                            if (stringBuilder.ToString() == "N ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 0;
                                            }
                                            else if (stringBuilder.ToString() == "NE")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 1;
                                            }
                                            else if (stringBuilder.ToString() == "E ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 2;
                                            }
                                            else if (stringBuilder.ToString() == "SE")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 3;
                                            }
                                            else if (stringBuilder.ToString() == "S ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 4;
                                            }
                                            else if (stringBuilder.ToString() == "SW")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 5;
                                            }
                                            else if (stringBuilder.ToString() == "W ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 6;
                                            }
                                            else if (stringBuilder.ToString() == "NW")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].Exposure = 7;
                                            }
                                        }
                                    }
                                    if (tokenIndex == 1)
                                    {
                                        // Construction code, read in column 1 and interpreted by
                                        // the SurfaceKind that column 0 of the same line has just
                                        // set, so the orientation column must come first.
                                        stringBuilder = new StringBuilder();
                                        stringBuilder.Append(token);
                                        //remove the " " signs before and after from the string
                                        stringBuilder.Remove(0, 1);
                                        stringBuilder.Remove(stringBuilder.Length - 1, 1);
                                        // For SurfaceKind 0 the letters "A " to "G " map to 0 to
                                        // 6; for example "B " gives ConstructionCode 1.
                                        if (this.zones[i].dzSurfaces.ZEData[j].SurfaceKind == 0)
                                        {
                                            if (stringBuilder.ToString() == "A ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 0;
                                            }
                                            else if (stringBuilder.ToString() == "B ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 1;
                                            }
                                            else if (stringBuilder.ToString() == "C ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 2;
                                            }
                                            else if (stringBuilder.ToString() == "D ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 3;
                                            }
                                            else if (stringBuilder.ToString() == "E ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 4;
                                            }
                                            else if (stringBuilder.ToString() == "F ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 5;
                                            }
                                            else if (stringBuilder.ToString() == "G ")
                                            {
                                                this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 6;
                                            }
                                        }
                                        else if (stringBuilder.ToString() == "1 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 0;
                                        }
                                        else if (stringBuilder.ToString() == "2 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 1;
                                        }
                                        else if (stringBuilder.ToString() == "3 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 2;
                                        }
                                        else if (stringBuilder.ToString() == "4 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 3;
                                        }
                                        else if (stringBuilder.ToString() == "5 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 4;
                                        }
                                        else if (stringBuilder.ToString() == "6 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 5;
                                        }
                                        else if (stringBuilder.ToString() == "7 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 6;
                                        }
                                        else if (stringBuilder.ToString() == "8 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 7;
                                        }
                                        else if (stringBuilder.ToString() == "9 ")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 8;
                                        }
                                        else if (stringBuilder.ToString() == "10")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 9;
                                        }
                                        else if (stringBuilder.ToString() == "11")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 10;
                                        }
                                        else if (stringBuilder.ToString() == "12")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 11;
                                        }
                                        else if (stringBuilder.ToString() == "13")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 12;
                                        }
                                        else if (stringBuilder.ToString() == "14")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 13;
                                        }
                                        else if (stringBuilder.ToString() == "15")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 14;
                                        }
                                        else if (stringBuilder.ToString() == "16")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 15;
                                        }
                                        else if (stringBuilder.ToString() == "17")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 16;
                                        }
                                        else if (stringBuilder.ToString() == "18")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 17;
                                        }
                                        else if (stringBuilder.ToString() == "19")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 18;
                                        }
                                        else if (stringBuilder.ToString() == "20")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 19;
                                        }
                                        else if (stringBuilder.ToString() == "21")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 20;
                                        }
                                        else if (stringBuilder.ToString() == "22")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 21;
                                        }
                                        else if (stringBuilder.ToString() == "23")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 22;
                                        }
                                        else if (stringBuilder.ToString() == "24")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 23;
                                        }
                                        else if (stringBuilder.ToString() == "25")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 24;
                                        }
                                        else if (stringBuilder.ToString() == "26")
                                        {
                                            this.zones[i].dzSurfaces.ZEData[j].ConstructionCode = 25;
                                        }
                                    }
                                    if (tokenIndex == 2)
                                    {
                                        // Columns 2 to 10 are numeric; columns 3, 9 and 10 go
                                        // through Convert.ToInt32 rather than as doubles, so a
                                        // value written as 2.0 in those columns throws
                                        // FormatException.
                                        this.zones[i].dzSurfaces.ZEData[j].GrossArea = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 3)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].Color = Convert.ToInt32(token);
                                        ZEDatas zEData = this.zones[i].dzSurfaces.ZEData[j];
                                        zEData.Color--;
                                    }
                                    if (tokenIndex == 4)
                                    {
                                        // Columns 4 to 8 give WeightPerArea, UValue, AreaOfGlass,
                                        // UValueOfGlass and ShadingCoeff in that order, all parsed
                                        // with the invariant culture.
                                        this.zones[i].dzSurfaces.ZEData[j].WeightPerArea = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 5)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].UValue = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 6)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].AreaOfGlass = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 7)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].UValueOfGlass = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 8)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].ShadingCoeff = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 9)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].SashType = Convert.ToInt32(token);
                                        ZEDatas zEData1 = this.zones[i].dzSurfaces.ZEData[j];
                                        zEData1.SashType--;
                                    }
                                    if (tokenIndex == 10)
                                    {
                                        this.zones[i].dzSurfaces.ZEData[j].ShadingDevice = Convert.ToInt32(token);
                                        ZEDatas zEData2 = this.zones[i].dzSurfaces.ZEData[j];
                                        zEData2.ShadingDevice--;
                                    }
                                }
                                // Incremented for every token, so a line with a missing column
                                // shifts each later value into the previous field rather than
                                // leaving a gap.
                                tokenIndex++;
                            }
                        }
                    }
                    //读取Partition数据
                    if (this.zones[i].nPartitions > 0)
                    {
                        // One line per partition; a new ZPnDatas replaces the slot, and an
                        // nPartitions larger than the ZPnData array throws
                        // IndexOutOfRangeException.
                        for (int j = 0; j < this.zones[i].nPartitions; j++)
                        {
                            this.zones[i].dzPartns.ZPnData[j] = new ZPnDatas();
                            //read in the pertition data
                            line = streamReader.ReadLine();
                            // Partition lines hold no quoted codes, so single spaces are valid
                            // separators here as well.
                            tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            tokenIndex = 0;

                            for (int k = 0; k < tokens.Length; k++)
                            {
                                string token = tokens[k];
                                if (token.Trim() != "" && token.Trim() != " ")
                                {
                                    // The layout interleaves values and flags: columns 0 to 2 fill
                                    // Value[0..2], column 3 is HeatGainFlag, column 4 is Value[3],
                                    // column 5 is HeatLossFlag and column 6 is Value[4]. For "10 8
                                    // 0.4 2 75 1 65" the Value slots get 10, 8, 0.4, 75 and 65,
                                    // and the flags are read as 2 and 1.
                                    if (tokenIndex == 0)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].Value[0] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 1)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].Value[1] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 2)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].Value[2] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 3)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].HeatGainFlag = Convert.ToInt32(token);
                                        ZPnDatas zPnData = this.zones[i].dzPartns.ZPnData[j];
                                        zPnData.HeatGainFlag--;
                                    }
                                    if (tokenIndex == 4)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].Value[3] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 5)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].HeatLossFlag = Convert.ToInt32(token);
                                        ZPnDatas zPnData1 = this.zones[i].dzPartns.ZPnData[j];
                                        zPnData1.HeatLossFlag--;
                                    }
                                    if (tokenIndex == 6)
                                    {
                                        this.zones[i].dzPartns.ZPnData[j].Value[4] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                }
                                tokenIndex++;
                            }
                        }
                    }
                    //read in the slab data 
                    if (this.zones[i].nSlabs > 0)
                    {
                        // One line per slab: column 0 is Perimeter and column 1 RValueAtEdge, both
                        // invariant-culture doubles; further columns are ignored.
                        for (int j = 0; j < this.zones[i].nSlabs; j++)
                        {
                            // A new ZSDatas replaces the slot, and an nSlabs larger than the
                            // ZSData array throws IndexOutOfRangeException.
                            this.zones[i].dzSlabs.ZSData[j] = new ZSDatas();

                            line = streamReader.ReadLine();
                            tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            tokenIndex = 0;
                            for (int k = 0; k < tokens.Length; k++)
                            {
                                string token = tokens[k];
                                if (token.Trim() != "" && token.Trim() != " ")
                                {
                                    if (tokenIndex == 0)
                                    {
                                        this.zones[i].dzSlabs.ZSData[j].Perimeter = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                    if (tokenIndex == 1)
                                    {
                                        this.zones[i].dzSlabs.ZSData[j].RValueAtEdge = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                }
                                tokenIndex++;
                            }
                        }
                    }
                    //read in the occupant data
                    if (this.zones[i].nPeopleTypes > 0)
                    {
                        // One line per people type: column 0 is ActivityLevel, parsed as an
                        // integer, and column 1 is NPeopleAtLevel, parsed as a double.
                        for (int j = 0; j < this.zones[i].nPeopleTypes; j++)
                        {
                            // A new ZODatas replaces the slot, and an nPeopleTypes larger than the
                            // ZOData array throws IndexOutOfRangeException.
                            this.zones[i].dzOcc.ZOData[j] = new ZODatas();
                            line = streamReader.ReadLine();
                            tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            tokenIndex = 0;
                            for (int k = 0; k < tokens.Length; k++)
                            {
                                string token = tokens[k];
                                if (token.Trim() != "" && token.Trim() != " ")
                                {
                                    if (tokenIndex == 0)
                                    {

                                        this.zones[i].dzOcc.ZOData[j].ActivityLevel = Convert.ToInt32(token);
                                        ZODatas zOData = this.zones[i].dzOcc.ZOData[j];
                                        zOData.ActivityLevel--;
                                    }
                                    if (tokenIndex == 1)
                                    {
                                        this.zones[i].dzOcc.ZOData[j].NPeopleAtLevel = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                                    }
                                }
                                tokenIndex++;
                            }
                        }
                    }
                    //read in the lighting data
                    line = streamReader.ReadLine();
                    // First load line, read right after the people-type lines: columns 1 and 2
                    // fill dzLoads.Value[0] and Value[1].
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            if (tokenIndex == 0)
                            {
                                int lightingMode = Convert.ToInt32(token);
                                // Column 0 sets PerFootSq: 1 makes it false and 2 makes it true.
                                // Any other integer leaves PerFootSq as the zone already had it,
                                // and non-integer text throws.
                                if (lightingMode == 1)
                                {
                                    this.zones[i].dzLoads.PerFootSq = false;
                                }
                                if (lightingMode == 2)
                                {
                                    this.zones[i].dzLoads.PerFootSq = true;
                                }
                            }
                            if (tokenIndex == 1)
                            {
                                this.zones[i].dzLoads.Value[0] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 2)
                            {
                                this.zones[i].dzLoads.Value[1] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    // Second load line: columns 1 to 5 fill dzLoads.Value[2] to Value[6], so for
                    // "0 1.5 2.0 3.0 4.0 5.0" Value[2] is 1.5 and Value[6] is 5.0.
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            if (tokenIndex == 0)
                            {
                                Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 1)
                            {
                                this.zones[i].dzLoads.Value[2] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 2)
                            {
                                this.zones[i].dzLoads.Value[3] = Convert.ToDouble(token, CultureInfo.InvariantCulture);

                            }
                            if (tokenIndex == 3)
                            {
                                this.zones[i].dzLoads.Value[4] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 4)
                            {
                                this.zones[i].dzLoads.Value[5] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                            if (tokenIndex == 5)
                            {
                                this.zones[i].dzLoads.Value[6] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                            }
                        }
                        tokenIndex++;
                    }
                    // Five new ZSLDatas objects replace the monthly profiles before the eight rows
                    // below fill them, so no monthly data from an earlier load carries over.
                    for (int j = 0; j < 5; j++)
                    {
                        this.zones[i].dzMonthFracs.ZSLData[j] = new ZSLDatas();
                    }
                    // Monthly rows come in pairs per profile, row 0 then row 1, and the file order
                    // is profile 4 first, then 0, 1, 2 and 3; reordering these blocks would give
                    // each pair to the wrong profile.
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            // Column k of this row lands in data[0, k] of profile 4; extra columns
                            // beyond the array's width throw IndexOutOfRangeException.
                            this.zones[i].dzMonthFracs.ZSLData[4].data[0, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[4].data[1, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Profile 0 follows, its two rows filling data[0, k] and then data[1, k].
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[0].data[0, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[0].data[1, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Profile 1, rows 0 and 1, in the same layout as the profiles before it.
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[1].data[0, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[1].data[1, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Profile 2, rows 0 and 1.
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[2].data[0, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[2].data[1, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Profile 3, rows 0 and 1, the last of the eight monthly lines.
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[3].data[0, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzMonthFracs.ZSLData[3].data[1, tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Five new ZSL24Datas objects replace the hourly profiles; each one takes a
                    // single row of values indexed by column.
                    for (int j = 0; j < 5; j++)
                    {
                        this.zones[i].dzHourFracs.ZSL24Data[j] = new ZSL24Datas();
                    }
                    // Hourly rows follow the same order as the monthly ones: profile 4 first, then
                    // 0 to 3, one line each. A row with more values than data holds throws
                    // IndexOutOfRangeException.
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            // Column k of this line lands in data[k] of profile 4.
                            this.zones[i].dzHourFracs.ZSL24Data[4].data[tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            // Profile 0's hourly row.
                            this.zones[i].dzHourFracs.ZSL24Data[0].data[tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            // Profile 1's hourly row.
                            this.zones[i].dzHourFracs.ZSL24Data[1].data[tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            // Profile 2's hourly row.
                            this.zones[i].dzHourFracs.ZSL24Data[2].data[tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }
                    // Last line of the zone block; the next ReadLine in the outer loop takes the
                    // following zone's name line, so any extra line here would be read as that
                    // name.
                    line = streamReader.ReadLine();
                    tokens = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    tokenIndex = 0;
                    for (int k = 0; k < tokens.Length; k++)
                    {
                        string token = tokens[k];
                        if (token.Trim() != "" && token.Trim() != " ")
                        {
                            this.zones[i].dzHourFracs.ZSL24Data[3].data[tokenIndex] = Convert.ToDouble(token, CultureInfo.InvariantCulture);
                        }
                        tokenIndex++;
                    }

                }

            }
        }
    }
}
