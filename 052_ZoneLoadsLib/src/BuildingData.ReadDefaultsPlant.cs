/*
 * Loads central plant defaults from a fixed-layout text file into BuildingData: the plant count,
 * shared economic parameters, and for each plant its costs, equipment counts, per-chiller and
 * per-boiler records, schedules and plant-level values. Parsing is strictly positional, so each
 * ReadLine consumes exactly the next line of the layout. Counts read earlier (nplants, nSystems,
 * nChillers, nBoilers) decide how many variable-length lines come later. For each plant,
 * readindefaults_plant passes the named part-load ratio table to loadchplrtables, which scans
 * CHPLR1.TAB in the enpcpath folder and stores the matching block's text on that same plant. Both
 * methods write into the shared plants array, Econ and tempelecinput instead of returning values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace ZoneLoadsLib
{
    public partial class BuildingData
    {

        /// <summary>
        /// Reads the defaults file from top to bottom with no searching, so the layout must match
        /// exactly: a plant count line, five ignored lines, an economics line, then one block per
        /// plant. Each plant block is 77 fixed lines plus one line per system, chiller and boiler;
        /// for example, a plant with 2 systems, 1 chiller and 1 boiler takes 81 lines. When
        /// generatecode is positive each plants[j] is replaced by a new PlantDatas; otherwise the
        /// existing objects are overwritten in place, so plants must already hold at least nplants
        /// entries either way.
        /// </summary>
        public void readindefaults_plant(string defaultfilename, int generatecode, string enpcpath)
        {
            int i;

            using (StreamReader sr = new StreamReader(defaultfilename))
            {
                String line = sr.ReadLine();
                // Splitting on tabs and runs of spaces with RemoveEmptyEntries leaves only the
                // numbers; i counts every token, so only the first token on the line is used, as
                // the plant count.
                string[] linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string lw in linewords)
                {
                    if ((lw.Trim() != "") && (lw.Trim() != " "))
                    {
                        if (i == 0)
                            nplants = Convert.ToInt32(lw);
                    }
                    i++;
                }

                if (generatecode > 0)
                {
                    // Only indices below nplants get fresh objects; any later entries of plants
                    // are left untouched.
                    for (int j = 0; j < nplants; j++)
                    {
                        plants[j] = new PlantDatas();
                    }
                }

                // These five lines sit between the plant count and the economics line and are read
                // only to move past them; their content is never parsed.
                for (int k = 0; k < 5; k++)
                {
                    sr.ReadLine();
                }
                line = sr.ReadLine();
                linewords = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                i = 0;
                foreach (string lw in linewords)
                {
                    if ((lw.Trim() != "") && (lw.Trim() != " "))
                    {
                        if (i == 0)
                            Econ.LifeSpan = Convert.ToDouble(lw);
                        if (i == 1)
                            Econ.DiscountCashFlow = Convert.ToDouble(lw);
                        if (i == 2)
                            Econ.DiscountRate = Convert.ToDouble(lw);
                        if (i == 3)
                            Econ.GasInflation = Convert.ToDouble(lw);
                        if (i == 4)
                            Econ.OilInflation = Convert.ToDouble(lw);
                        if (i == 5)
                            Econ.ElectricInflation = Convert.ToDouble(lw);
                        if (i == 6)
                            Econ.MaintenanceInflation = Convert.ToDouble(lw);
                    }
                    i++;
                }
     
                // Each iteration consumes one whole plant block, so a wrong count anywhere in a
                // block shifts every field of this plant and of all the plants after it.
                for (int j = 0;j < nplants; j++)
                {
                    // The name line is stored with its first and last characters removed, so a
                    // quoted line "Plant A" becomes Plant A; the line needs at least two
                    // characters or Remove throws.
                    line = sr.ReadLine();
                    StringBuilder tempstrbuf = new StringBuilder();
                    tempstrbuf.Append(line);
                    tempstrbuf.Remove(0, 1);
                    tempstrbuf.Remove(tempstrbuf.Length - 1, 1);
                    plants[j].PlantName = tempstrbuf.ToString();


                    line = sr.ReadLine();
                    // Two costs, then the system, chiller and boiler counts, which set how many
                    // lines the loops below read for this plant.
                    linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    i = 0;
                    foreach (string lw in linewords)
                    {
                        if ((lw.Trim() != "") && (lw.Trim() != " "))
                        {
                            if (i == 0)
                                plants[j].dpCosts.Value[0] = Convert.ToDouble(lw);
                            if (i == 1)
                                plants[j].dpCosts.Value[1] = Convert.ToDouble(lw);
                            if (i == 2)
                                plants[j].dpParms.nSystems = Convert.ToInt32(lw);
                            if (i == 3)
                                plants[j].dpParms.nChillers = Convert.ToInt32(lw);
                            if (i == 4)
                                plants[j].dpParms.nBoilers = Convert.ToInt32(lw);
                            if (i == 5)
                            {
                                // Only the value 1 turns thermal storage on; 0 or any other
                                // integer leaves it off.
                                if (Convert.ToInt32(lw) == 1)
                                    plants[j].dpParms.HasThermalStorage = true;
                                else
                                    plants[j].dpParms.HasThermalStorage = false;
                            }
                        }
                        i++;
                    }

                    // The three utility code lines are kept verbatim, including any surrounding
                    // whitespace, and are not parsed.
                    line = sr.ReadLine();
                    plants[j].dpCosts.UtilityCode[0] = line;

                    line = sr.ReadLine();
                    plants[j].dpCosts.UtilityCode[1] = line;

                    line = sr.ReadLine();
                    plants[j].dpCosts.UtilityCode[2] = line;

                    {
                        // n cycles through 0, 1 and 2 on consecutive lines, and l advances after
                        // every third line, so the 36 lines fill l = 0 to 11 by n = 0 to 2, while
                        // m is the column within a line. For example, the eighth line (kk = 7)
                        // lands in l = 2, n = 1.
                        int n = 0;
                        int l = 0;
                        int m;
                        for (int kk = 0; kk < 36; kk++)
                        {
                            m = 0;
                            // All 36 lines must be present; at end of file ReadLine returns null
                            // and the Split call then throws.
                            line = sr.ReadLine();
                            linewords = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string lw in linewords)
                            {
                                if ((lw.Trim() != "") && (lw.Trim() != " "))
                                {
                                    // m advances for every token, so column positions in the file
                                    // map directly to the third PeakSetting index.
                                    plants[j].dpCosts.edd.PeakSetting[l, n, m] = Convert.ToInt32(lw);
                                }
                                m++;
                            }
                            n++;
                            if (n > 2)
                            {
                                n = 0;
                                l++;
                            }
                        }
                        // One line per connected system. The first token is the one-based system
                        // number and the second is its multiplier, and both are stored at the
                        // number minus one. For example, 3, a tab and 2 sets SystemConnect[2] to
                        // true and Multiplier[2] to 2. Systems that are not listed keep whatever
                        // SystemConnect value they already had.
                        for (int k = 0; k < plants[j].dpParms.nSystems; k++)
                        {
                            line = sr.ReadLine();
                            int systemNumber = 0;
                            // A single space is not a separator on this line, so the number and
                            // the multiplier must be split by a tab or by two or more spaces; a
                            // blank-only token is skipped but still advances i.
                            linewords = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                            i = 0;
                            foreach (string lw in linewords)
                            {
                                if ((lw.Trim() != "") && (lw.Trim() != " "))
                                {
                                    if (i == 0)
                                    {
                                        systemNumber = Convert.ToInt32(lw);
                                        // The multiplier at i == 1 reuses systemNumber as its
                                        // index, so the system number must come first on the line.
                                        plants[j].PtoS.SystemConnect[systemNumber - 1] = true;
                                    }
                                    if (i == 1)
                                        plants[j].dpParms.Multiplier[systemNumber - 1] = Convert.ToInt32(lw);
                                }
                                i++;
                            }
                        }
                        line = sr.ReadLine();
                        // The file lists storage capacity first, but it lands in Value[3], with
                        // the charging, discharging and loss figures shifted into Value[0] to
                        // Value[2], so file order and array order differ here.
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)     //Capacity
                                    plants[j].dpThermalStorage.Value[3] = Convert.ToDouble(lw);
                                if (i == 1)     //Rated charging power
                                    plants[j].dpThermalStorage.Value[0] = Convert.ToDouble(lw);
                                if (i == 2)     //Rated discharging power
                                    plants[j].dpThermalStorage.Value[1] = Convert.ToDouble(lw);
                                if (i == 3)     //Loss Coefficient
                                    plants[j].dpThermalStorage.Value[2] = Convert.ToDouble(lw);
                                if (i == 4)     //Priority
                                    plants[j].dpThermalStorage.Priority = Convert.ToInt32(lw);

                            }
                            i++;
                        }
                        // One line per chiller, in index order k, with up to nine fields: type,
                        // two values, drive type, heat rejection type, a third value, the
                        // KWTonValue figure, drive efficiency and the heat recovery flag.
                        for (int k = 0; k < plants[j].dpParms.nChillers; k++)
                        {
                            line = sr.ReadLine();
                            // As with the system lines, the fields need a tab or at least two
                            // spaces between them, since a single space does not split here.
                            linewords = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                            i = 0;
                            foreach (string lw in linewords)
                            {
                                if ((lw.Trim() != "") && (lw.Trim() != " "))
                                {
                                    if (i == 0)
                                    {
                                        plants[j].dpChillers.IndChiller[k].chillerType = Convert.ToInt32(lw);
                                    }
                                    if (i == 1)
                                        plants[j].dpChillers.IndChiller[k].Value[0] = Convert.ToDouble(lw);
                                    if (i == 2)
                                        plants[j].dpChillers.IndChiller[k].Value[1] = Convert.ToDouble(lw);
                                    if (i == 3)
                                    {
                                        // The file numbers drive types from one but the stored
                                        // value is zero-based, so a file value of 2 is stored as
                                        // 1; heat rejection types and boiler fuel types are
                                        // shifted the same way.
                                        plants[j].dpChillers.IndChiller[k].chDrive.driveType = Convert.ToInt32(lw);
                                        plants[j].dpChillers.IndChiller[k].chDrive.driveType--;
                                    }
                                    if (i == 4)
                                    {
                                        plants[j].dpChillers.IndChiller[k].chHeatRej.heatrejType = Convert.ToInt32(lw);
                                        plants[j].dpChillers.IndChiller[k].chHeatRej.heatrejType--;
                                    }
                                    if (i == 5)
                                        plants[j].dpChillers.IndChiller[k].Value[2] = Convert.ToDouble(lw);
                                    if (i == 6)
                                    {
                                        // The type test below works only because chillerType was
                                        // already set from token 0 of this same line before token
                                        // 6 is reached.
                                        plants[j].dpChillers.IndChiller[k].chHeatRej.KWTonValue[0] = Convert.ToDouble(lw);
                                        if (plants[j].dpChillers.IndChiller[k].chillerType == 1) //absorption chiller only data records kwh so must be corrected
                                            plants[j].dpChillers.IndChiller[k].chHeatRej.KWTonValue[0] *= 3.5168545253125605;
                                    }
                                    if (i == 7)
                                        plants[j].dpChillers.IndChiller[k].chDrive.DriveEff = Convert.ToDouble(lw);
                                    // Only the value 1 marks a heat recovery chiller; any other
                                    // integer clears the flag.
                                    if (i == 8)
                                        if (Convert.ToInt32(lw) == 1)
                                            plants[j].dpChillers.IndChiller[k].HeatRecChiller = true;
                                        else
                                            plants[j].dpChillers.IndChiller[k].HeatRecChiller = false;
                                }
                                i++;
                            }
                        }

                        line = sr.ReadLine();
                        // This schedule line and the heat rejection line after it are stored only
                        // on the first chiller, IndChiller[0], however many chillers the plant
                        // has; each token goes to data at its position i.
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpChillers.IndChiller[0].WWSched.data[i] = Convert.ToDouble(lw);
                            }
                            i++;
                        }

                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpChillers.IndChiller[0].chHeatRej.Value[0] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpChillers.IndChiller[0].chHeatRej.Value[1] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpChillers.IndChiller[0].chHeatRej.Value[2] = Convert.ToDouble(lw);
                                if (i == 3)
                                    plants[j].dpChillers.IndChiller[0].chHeatRej.Value[3] = Convert.ToDouble(lw);
                            }
                            i++;
                        }

                        line = sr.ReadLine();
                        // The line names a block in CHPLR1.TAB. loadchplrtables receives the plant
                        // index j so it can store that block's text on this plant, and it reopens
                        // and scans the whole table file once per plant.
                        plants[j].dpChillers.DXPLRatios.dxplrname = line;
                        loadchplrtables(plants[j].dpChillers.DXPLRatios.dxplrname, j, enpcpath);

                        // Sixteen lines follow the table name and are read only to move past them.
                        for (int k = 0; k < 16; k++)
                        {
                            sr.ReadLine();
                        }
                        // One line per boiler: fuel type, shifted from one-based to zero-based,
                        // then four values into Value[0] to Value[3].
                        for (int k = 0; k < plants[j].dpParms.nBoilers; k++)
                        {
                            line = sr.ReadLine();
                            linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            i = 0;
                            foreach (string lw in linewords)
                            {
                                if ((lw.Trim() != "") && (lw.Trim() != " "))
                                {
                                    if (i == 0)
                                    {
                                        plants[j].dpBoilers.IndBoiler[k].fuelType = Convert.ToInt32(lw);
                                        plants[j].dpBoilers.IndBoiler[k].fuelType--;
                                    }
                                    if (i == 1)
                                        plants[j].dpBoilers.IndBoiler[k].Value[0] = Convert.ToDouble(lw);
                                    if (i == 2)
                                        plants[j].dpBoilers.IndBoiler[k].Value[1] = Convert.ToDouble(lw);
                                    if (i == 3)
                                        plants[j].dpBoilers.IndBoiler[k].Value[2] = Convert.ToDouble(lw);
                                    if (i == 4)
                                        plants[j].dpBoilers.IndBoiler[k].Value[3] = Convert.ToDouble(lw);
                                }
                                i++;
                            }
                        }

                        // BoilerPlant.Value[0] and [1] come from this line, Value[5] from the next
                        // line and Value[2] to [4] from the last line of the block, so that array
                        // is filled out of order.
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpBoilers.BoilerPlant.Value[0] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpBoilers.BoilerPlant.Value[1] = Convert.ToDouble(lw);
                            }
                            i++;
                        }

                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                {
                                    // The first figure is multiplied by the same constant used for
                                    // absorption chillers above before it is stored in
                                    // ChillerPlant.Value[12].
                                    double tr = Convert.ToDouble(lw);
                                    plants[j].dpChillers.ChillerPlant.Value[12] = tr * 3.5168545253125605;
                                }
                                if (i == 1)
                                    plants[j].dpBoilers.BoilerPlant.Value[5] = Convert.ToDouble(lw);
                                // tempelecinput is a single BuildingData field rather than a
                                // per-plant one, so each plant overwrites it and after the loop it
                                // holds the last plant's value.
                                if (i == 2)
                                    tempelecinput = Convert.ToDouble(lw);
                            }
                            i++;
                        }

                        // The next eight lines are paired schedule rows, row 0 then row 1, for
                        // chiller on/off, boiler on/off, domestic hot water and miscellaneous
                        // electric; i is the column, one per token.
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.Chiller.IsOn[0, i] = Convert.ToInt32(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.Chiller.IsOn[1, i] = Convert.ToInt32(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.Boiler.IsOn[0, i] = Convert.ToInt32(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.Boiler.IsOn[1, i] = Convert.ToInt32(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.DomesticHW.Value[0, i] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.DomesticHW.Value[1, i] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.MiscElectric.Value[0, i] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                plants[j].dpAllSchedules.MiscElectric.Value[1, i] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        // Four lines of three values each fill ChillerPlant.Value[0] to Value[11]
                        // in order; tokens after the third on any of these lines are ignored.
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpChillers.ChillerPlant.Value[0] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpChillers.ChillerPlant.Value[1] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpChillers.ChillerPlant.Value[2] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpChillers.ChillerPlant.Value[3] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpChillers.ChillerPlant.Value[4] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpChillers.ChillerPlant.Value[5] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpChillers.ChillerPlant.Value[6] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpChillers.ChillerPlant.Value[7] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpChillers.ChillerPlant.Value[8] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpChillers.ChillerPlant.Value[9] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpChillers.ChillerPlant.Value[10] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpChillers.ChillerPlant.Value[11] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                      
                        // chpumppwr receives the first three tokens of this line in order.
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpChillers.ChillerPlant.chpumppwr[0] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpChillers.ChillerPlant.chpumppwr[1] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpChillers.ChillerPlant.chpumppwr[2] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                        // This is the last line of each plant block; the next ReadLine belongs to
                        // the following plant's name line.
                        line = sr.ReadLine();
                        linewords = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        i = 0;
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                if (i == 0)
                                    plants[j].dpBoilers.BoilerPlant.Value[2] = Convert.ToDouble(lw);
                                if (i == 1)
                                    plants[j].dpBoilers.BoilerPlant.Value[3] = Convert.ToDouble(lw);
                                if (i == 2)
                                    plants[j].dpBoilers.BoilerPlant.Value[4] = Convert.ToDouble(lw);
                            }
                            i++;
                        }
                    }
                }
            }
        }

        private void loadchplrtables(string tablename, int systemnumber, string enpcpath)
        {
            int i = 0;
            String[] names = new String[25];
            int system = 0;
            int j;
            // The per-block arrays each hold 25 entries, so the table file can hold at most 25
            // blocks.
            StringBuilder[] chplrdata = new StringBuilder[25];
            int[] xchplrdata = new int[25];
            int[] ychplrdata = new int[25];
            double[, ,] chplrvalue = new double[25, 2, 15];
            using (StreamReader sr = new StreamReader(Path.Combine(enpcpath, "CHPLR1.TAB")))
            {
                string line;
                // Reading stops at end of file; names of blocks that never appear stay null and
                // can never match.
                while ((line = sr.ReadLine()) != null)
                {
                    if (i == 0)
                    {
                        // The separators here are tabs and three-space runs only, so a name may
                        // keep single or double spaces. Every non-blank token overwrites
                        // names[system], leaving the last one on the line.
                        string[] linewords = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string lw in linewords)
                        {
                            if (((lw.Trim() != "") && (lw.Trim() != " ")))
                            {
                                names[system] = lw;
                            }
                        }
                    }
                    else if (i == 1)
                    {
                        // A new builder starts at the dimension line, so the stored text holds the
                        // dimension line and the fifteen data lines but not the name line.
                        chplrdata[system] = new StringBuilder();
                        chplrdata[system].AppendLine(line);
                        j = 0;
                        string[] linewords = line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string lw in linewords)
                        {
                            if ((lw.Trim() != "") && (lw.Trim() != " "))
                            {
                                // The first integer, xchplrdata, limits how many data rows below
                                // are also converted to numbers.
                                if (j == 0)
                                    xchplrdata[system] = Convert.ToInt32(lw);
                                if (j == 1)
                                    ychplrdata[system] = Convert.ToInt32(lw);
                            }
                            j++;
                        }
                    }
                    else if (i <= 16)
                    {
                        chplrdata[system].AppendLine(line);
                        j = 0;
                        string[] linewords = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string lw in linewords)
                        {
                            // A blank-only token is skipped, but j still advances for it.
                            if ((lw.Trim() != "") && (lw.Trim() != " ") && (i <= xchplrdata[system] + 1))
                                chplrvalue[system, j, i - 2] = Convert.ToDouble(lw);
                            j++;
                        }
                    }
                    else
                    {
                        // The separator line closes the block; i is set to -1 so the increment
                        // below starts the next block at 0.
                        system++;
                        i = -1;
                    }
                    i++;

                    // The match runs after every line, against all 25 names. Because it stores the
                    // builder reference, lines appended later in the same block still show up in
                    // dxplrinfo. If several blocks share the name, the highest-index match is
                    // assigned last and wins. If no block matches, dxplrinfo keeps its previous
                    // value.
                    for (int k = 0; k < 25; k++)
                    {
                        if (tablename == names[k])     //this is to read in the dxplrinfo
                            plants[systemnumber].dpChillers.DXPLRatios.dxplrinfo = chplrdata[k];
                    }
                }
            }
        }
    }
}
