/*
 * Saves a building to a fixed-order text file, and loads utility rate tables and electric demand
 * schedules from text files into aard. writeoutbld writes the building in a set order: header and
 * user info, title blocks, weather, size and economics, then zones, systems and plants, each list
 * preceded by its count. ReadinUtility and ReadinUtility2 parse numbered rate blocks into parallel
 * temporary arrays indexed by block. They then distribute those entries into the electric, gas and
 * oil tables of aard.Urate by utility type. ReadinDemand reads schedule blocks and attaches them
 * by code to electric rates whose RateType is 3, so a rate file has to be read first. All four
 * methods find each field by its line position within a block, never by its label.
 */
using System;
using System.IO;

namespace ZoneLoadsLib
{
    public partial class BuildingData
    {
        /// <summary>
        /// Writes the building to a line-oriented text file. The order of lines is the file format,
        /// so the reader must consume them in this same sequence. Each value line ends with a text
        /// label, and a reader is expected to take only the leading token from it.
        /// </summary>
        public void writeoutbld(string outputbldfile)
        {
            // File.CreateText creates the file or overwrites an existing one. The using block
            // flushes and closes the writer even when a write throws, so a failure partway leaves
            // a shortened file behind.
            using (StreamWriter sw = File.CreateText(outputbldfile))
            {
                
                // The title line starts with a literal $ and separates the three titles with two
                // spaces. The writer formats numbers with the current culture, so the decimal
                // separator in the file depends on the machine's settings.
                sw.WriteLine("${0}  {1}  {2}", title1, title2, title3);
                // The first character of the second line marks the mode: % for simple mode and #
                // otherwise. The owner follows on the same line.
                if (simplemode)
                {
                    sw.Write("%");
                }
                else
                {
                    sw.Write("#");
                }
                // Write rather than WriteLine keeps the owner on the same line, directly after the
                // mode character with no space between them.
                sw.Write("{0}", userinfo.owner);
                sw.WriteLine();
                // The date, project description, save file name and path each take a whole line. A
                // line break inside any of them would shift every later line out of place for the
                // reader.
                sw.WriteLine("{0}", userinfo.date);
                sw.WriteLine("{0}", userinfo.projectdescription);
                sw.WriteLine("{0}", savefilename);
                sw.WriteLine("{0}", path);
                // The ** header lines carry no data but still take one line each, so a reader has
                // to skip them by position.
                sw.WriteLine("** Load title blocks");
                // Exactly five entries are written for each title block, so each array must hold
                // at least five.
                for (int k = 0; k < 5; k++)
                {
                    // Each title entry is wrapped in single quotes, so an empty or null entry
                    // comes out as two quote characters rather than a blank line.
                    sw.WriteLine("'{0}'", userinfo.loadstitleblock[k]);
                }
                sw.WriteLine("** System title blocks");
                for (int k = 0; k < 5; k++)
                {
                    sw.WriteLine("'{0}'", userinfo.systemstitleblock[k]);
                }
                sw.WriteLine("** Plant title blocks");
                for (int k = 0; k < 5; k++)
                {
                    sw.WriteLine("'{0}'", userinfo.plantstitleblock[k]);
                }
                sw.WriteLine("{0}", Wth.WeatherName);

                
                // Two fixed zero fields sit in this position so the next line still falls where
                // the reader expects it.
                sw.Write("0  ");
                sw.Write("0  ");
                sw.WriteLine();
                // The full weather name takes the whole line, so it has to be read back entire
                // rather than by its leading token.
                sw.WriteLine("{0}", Wth.FullName);
                
                // This line holds three values before its label, an exception to one value per
                // line: a reader must take its first three tokens.
                sw.Write("{0}  ", tons);
                sw.Write("{0}  ", sqftperton);
                sw.Write("{0}  ", sqft);
                sw.Write("Tons,SqFtPerTon,SqFt ");
                sw.WriteLine();
                // From here to the zone count, each line holds one value, two spaces, then a fixed
                // label.
                sw.Write("{0}  ", buildingtype);
                sw.Write("building type");
                sw.WriteLine();
                sw.Write("{0}  ", nstoreys);
                sw.Write("storeys");
                sw.WriteLine();
                // The seven economic values follow in this fixed order: life span, discounted cash
                // flow, discount rate, then gas, oil, electric and maintenance inflation.
                sw.Write("{0}  ", Econ.LifeSpan);
                sw.Write("life");
                sw.WriteLine();
                sw.Write("{0}  ", Econ.DiscountCashFlow);
                sw.Write("cash flow");
                sw.WriteLine();
                sw.Write("{0}  ", Econ.DiscountRate);
                sw.Write("discount rate");
                sw.WriteLine();
                sw.Write("{0}  ", Econ.GasInflation);
                sw.Write("inflation rate - gas");
                sw.WriteLine();
                sw.Write("{0}  ", Econ.OilInflation);
                sw.Write("inflation rate - oil");
                sw.WriteLine();
                sw.Write("{0}  ", Econ.ElectricInflation);
                sw.Write("inflation rate - electric");
                sw.WriteLine();
                sw.Write("{0}  ", Econ.MaintenanceInflation);
                sw.Write("inflation rate - maint");
                sw.WriteLine();
                // nzones is written ahead of the zone records and also bounds the loop, so it must
                // not exceed the number of entries in zones.
                sw.Write("{0}  ", nzones);
                sw.Write("# of Zones");
                sw.WriteLine();
                for (int i = 0; i < nzones; i++)
                {
                    // Each zone takes three lines: its name, the people sum, and Value[0] under
                    // the floor area label. With nzones at 2, the zone section is the count line
                    // plus six lines.
                    sw.WriteLine("{0}", zones[i].ZoneName);
                    sw.Write("{0}  ", zones[i].PeopleSum);
                    sw.Write("Total People");
                    sw.WriteLine();
                    sw.Write("{0}  ", zones[i].Value[0]);
                    sw.Write("Floor Area");
                    sw.WriteLine();
                }
                // In simple mode the systems come from the computed list, not from systems[]. The
                // count comes from allsystemcompute, so computedSystems must hold at least that many
                // entries. The array of 50 is replaced by the result of tempsystemcompute.
                if (simplemode)
                {
                    // allsystemcompute supplies the count that is written and looped over.
                    // subsystemcompute runs next, and its result is passed to tempsystemcompute,
                    // whose array is the one actually written.
                    int nsysouput = allsystemcompute();
                    SystemDatas[] computedSystems = new SystemDatas[50];
                    Boolean subsystemspresent = subsystemcompute();
                    computedSystems = tempsystemcompute(subsystemspresent);
                    sw.Write("{0}  ", nsysouput);
                    sw.Write("# of Systems");
                    sw.WriteLine();
                    for (int i = 0; i < nsysouput; i++)
                    {
                        // Each system record is 16 lines: the name, then 15 labelled lines, one of
                        // which holds six fan values. The non-simple branch below writes the same
                        // layout, and the two must stay identical for the reader.
                        sw.WriteLine("{0}", computedSystems[i].SysName);
                        sw.Write("{0}  ", computedSystems[i].dsAirSys.flowType);
                        sw.Write("system flow type");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsAirSys.systemIndex);
                        sw.Write("system index");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanType);
                        sw.Write("fan type");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsFan.controlType);
                        sw.Write("fan control");
                        sw.WriteLine();
                        // Only six of the fan spec values are saved, in pairs (2,3), (6,7) and
                        // (10,11), under one label.
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanSpec.Value[2]);
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanSpec.Value[3]);
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanSpec.Value[6]);
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanSpec.Value[7]);
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanSpec.Value[10]);
                        sw.Write("{0}  ", computedSystems[i].dsFan.fanSpec.Value[11]);
                        sw.Write("Fan Efficiencies");
                        sw.WriteLine();
                        // The order of the lines from here on is what the reader relies on; the
                        // labels only describe them.
                        sw.Write("{0}  ", computedSystems[i].dsOutsideAir.controlType);
                        sw.Write("oa control");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsHRecov.recovType);
                        sw.Write("heat recovery type");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsRHCoil.coilType);
                        sw.Write("reheat coil energy");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsCCoil.coilType);
                        sw.Write("cooling coil type");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsAirSys.SupplyTempDiff);
                        sw.Write("supply air discharge temp");
                        sw.WriteLine();
                        // Only SetPoint[1] of Air1 goes into the file; no other set point is
                        // saved.
                        sw.Write("{0}  ", computedSystems[i].dsAirSys.Air1.SetPoint[1]);
                        sw.Write("room temperature");
                        sw.WriteLine();
                        // The cooling coil type is written a second time, in the slot labelled as
                        // the DX heat rejection type, so the reader gets two lines holding the
                        // same value.
                        sw.Write("{0}  ", computedSystems[i].dsCCoil.coilType);
                        sw.Write("DX heat rej type");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsCCoil.controlType);
                        sw.Write("cooling coil control");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsHCoil.coilType);
                        sw.Write("heating coil energy");
                        sw.WriteLine();
                        sw.Write("{0}  ", computedSystems[i].dsHCoil.controlType);
                        sw.Write("heating coil control");
                        sw.WriteLine();
                    }
                }
                else
                {
                    // In non-simple mode both the count and the records come from nsystems and
                    // systems[], so nsystems must not exceed the length of systems.
                    sw.Write("{0}  ", nsystems);
                    sw.Write("# of Systems");
                    sw.WriteLine();
                    for (int i = 0; i < nsystems; i++)
                    {
                        // This is the same 16-line record as in the simple-mode branch, but filled
                        // from the stored systems instead of the computed ones.
                        sw.WriteLine("{0}", systems[i].SysName);
                        sw.Write("{0}  ", systems[i].dsAirSys.flowType);
                        sw.Write("system flow type");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsAirSys.systemIndex);
                        sw.Write("system index");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsFan.fanType);
                        sw.Write("fan type");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsFan.controlType);
                        sw.Write("fan control");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsFan.fanSpec.Value[2]);
                        sw.Write("{0}  ", systems[i].dsFan.fanSpec.Value[3]);
                        sw.Write("{0}  ", systems[i].dsFan.fanSpec.Value[6]);
                        sw.Write("{0}  ", systems[i].dsFan.fanSpec.Value[7]);
                        sw.Write("{0}  ", systems[i].dsFan.fanSpec.Value[10]);
                        sw.Write("{0}  ", systems[i].dsFan.fanSpec.Value[11]);
                        sw.Write("Fan Efficiencies");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsOutsideAir.controlType);
                        sw.Write("oa control");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsHRecov.recovType);
                        sw.Write("heat recovery type");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsRHCoil.coilType);
                        sw.Write("reheat coil energy");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsCCoil.coilType);
                        sw.Write("cooling coil type");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsAirSys.SupplyTempDiff);
                        sw.Write("supply air discharge temp");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsAirSys.Air1.SetPoint[1]);
                        sw.Write("room temperature");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsCCoil.coilType);
                        sw.Write("DX heat rej type");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsCCoil.controlType);
                        sw.Write("cooling coil control");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsHCoil.coilType);
                        sw.Write("heating coil energy");
                        sw.WriteLine();
                        sw.Write("{0}  ", systems[i].dsHCoil.controlType);
                        sw.Write("heating coil control");
                        sw.WriteLine();
                    }
                }
                // Each plant is written as its name, the chiller count, one line of chiller types,
                // one heat rejection line per chiller, the boiler count, one line of boiler fuel
                // types, two cost lines and three utility code lines. A plant with 2 chillers and
                // 1 boiler therefore takes 12 lines.
                sw.Write("{0}  ", nplants);
                sw.Write("# of Plants");
                sw.WriteLine();
                for (int i = 0; i < nplants; i++)
                {
                    sw.WriteLine("{0}", plants[i].PlantName);
                    // nChillers is written here and also bounds both chiller loops, so IndChiller
                    // must hold at least that many entries.
                    sw.Write("{0}  ", plants[i].dpChillers.nChillers);
                    sw.Write("# of chillers");
                    sw.WriteLine();
                    for (int j = 0; j < plants[i].dpChillers.nChillers; j++)
                    {
                        // All the chiller types share a single line, each followed by two spaces,
                        // so a reader must take nChillers tokens from this line before the label.
                        sw.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chillerType);
                    }
                    sw.Write("     Chiller types");
                    sw.WriteLine();
                    // Each chiller gets its own heat rejection line. With no chillers, both the
                    // types line and this section come down to just the label, or nothing at all.
                    if (plants[i].dpChillers.nChillers > 0)
                    {
                        for (int j = 0; j < plants[i].dpChillers.nChillers; j++)
                        {
                            // Each heat rejection line holds the type and four scaled values,
                            // which makes five tokens before its label.
                            sw.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.heatrejType);
                            // KWTonValue is scaled by 0.284345 on output, for example 1.0 is
                            // written as 0.284345. Index 0 is written last, after indices 1 to 3.
                            sw.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.KWTonValue[1] * 0.284345);
                            sw.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.KWTonValue[2] * 0.284345);
                            sw.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.KWTonValue[3] * 0.284345);
                            sw.Write("{0}  ", plants[i].dpChillers.IndChiller[j].chHeatRej.KWTonValue[0] * 0.284345);
                            sw.Write("Heat Rejection Parameters");
                            sw.WriteLine();
                        }
                    }
                    // nBoilers likewise bounds the boiler loop below, so IndBoiler must hold at
                    // least that many entries.
                    sw.Write("{0}  ", plants[i].dpBoilers.nBoilers);
                    sw.Write("# of boilers");
                    sw.WriteLine();
                    for (int j = 0; j < plants[i].dpBoilers.nBoilers; j++)
                    {
                        // The boiler fuel types share one line, like the chiller types. With no
                        // boilers, the line holds only the label.
                        sw.Write("{0}  ", plants[i].dpBoilers.IndBoiler[j].fuelType);
                    }
                    sw.Write("     Boiler fuel types");
                    sw.WriteLine();
                    // Value[0] and Value[1] are the only dpCosts values saved, each on its own
                    // labelled line.
                    sw.Write("{0}  ", plants[i].dpCosts.Value[0]);
                    sw.Write("Equipment Cost");
                    sw.WriteLine();
                    sw.Write("{0}  ", plants[i].dpCosts.Value[1]);
                    sw.Write("Annual Maintenance");
                    sw.WriteLine();
                    // The three utility codes are written as bare lines with no label, so each
                    // whole line is taken as a code.
                    sw.WriteLine(plants[i].dpCosts.UtilityCode[0]);
                    sw.WriteLine(plants[i].dpCosts.UtilityCode[1]);
                    sw.WriteLine(plants[i].dpCosts.UtilityCode[2]);
                }
            }
        }

        /// <summary>
        /// Fills aard.Urate from a rate file. Every block runs on a fixed line count, so one extra
        /// or missing line shifts every following field. Per-rate storage is capped at 90, so u
        /// past 89 throws.
        /// </summary>
        public void ReadinUtility(string ratefile)
        {
            // These parallel arrays hold one entry per block, indexed by u in file order. They are
            // handed to aard only after the whole file is read, because a rate's slot depends on
            // how many earlier rates share its utility type.
            string[] tempcode = new string[90];
            string[] tempdescript = new string[90];
            int[] type = new int[90];
            int[] ratetype = new int[90];
            double[] capcharge = new double[90];
            double[] mincharge = new double[90];
            double[] fuelcharge = new double[90];
            double[] surcharge = new double[90];
            double[] custcharge = new double[90];
            double[] transcharge = new double[90];
            bool[] resoncharge = new bool[90];
            double[] ratchet = new double[90];
            int[] startpr = new int[90];
            int[] endpr = new int[90];
            RateStepSets[] tempprimary = new RateStepSets[90];
            RateStepSets[] tempnonprime = new RateStepSets[90];
            // Each block gets its own RateStepSets up front, because the step lines write straight
            // into tempprimary[u] and tempnonprime[u], and the final loop gives those objects'
            // arrays to aard.
            for (int k = 0; k < 90; k++)
            {
                tempprimary[k] = new RateStepSets();
                tempnonprime[k] = new RateStepSets();
            }
            // Block layout, by linenum: 0 is the rate count (first block only), 1 is the utility
            // type, 2 is code and description, 3 is minimum, fuel, surcharge and customer charges,
            // 4 is capacity and transformation charges, 5 is rate type, primary start and end and
            // ratchet, 6 to 15 are ten primary steps, 16 to 25 are ten non-primary steps, and the
            // next line is a separator.
            int elec, gas, oil, rateslot, u, j, z, nratesread, linenum, i;

            // u is the current block, j and z are the row within the primary and non-primary
            // steps, and i is the rate count from the file. elec, gas and oil give the next free
            // Rate slot for each utility.
            elec = 0;
            gas = 0;
            oil = 0;
            rateslot = 0;
            u = 0;
            linenum = 0;
            j = 0;
            z = 0;
            i = 0;
            using (StreamReader sr = new StreamReader(ratefile))
            {
                string line;
                // linenum is the position within the current block and decides which field the
                // line feeds. Only the separator branch resets it.
                while ((line = sr.ReadLine()) != null)
                {
                    // The rate count is the last non-blank token on the line, since each token
                    // overwrites it.
                    if (linenum == 0)
                    {
                        // The separators are a tab or a run of three spaces, so a line holding
                        // just 12 sets the count to 12.
                        string[] words = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            // RemoveEmptyEntries already drops empty pieces, but splitting on runs
                            // of spaces can leave pieces that hold only a single space; the Trim
                            // test skips those.
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                // nratesread and i end up equal. The final loop uses i, so the
                                // count on the first line, not the number of blocks actually read,
                                // decides how many rates are handed out.
                                nratesread = Convert.ToInt32(word);
                                i = nratesread;
                            }
                        }
                    }
                    else if (linenum == 1)
                    {
                        // The separators here are a tab and runs of two or three spaces, without a
                        // single space, unlike the type line in ReadinUtility2.
                        string[] words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                type[u] = Convert.ToInt32(word);
                            }
                        }
                    }
                    else if (linenum == 2)
                    {
                        int g = 0;
                        // Splitting on tabs or double spaces only, so a description with single
                        // spaces between words stays as one field. Only the first two fields are
                        // kept.
                        string[] words = line.Split(new string[] { "\t", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempcode[u] = word;
                                }
                                if (g == 1)
                                {
                                    tempdescript[u] = word;
                                }
                            }
                            // g also counts the skipped blank tokens, so a blank piece shifts the
                            // following fields one slot to the right.
                            g++;
                        }
                    }
                    else if (linenum == 3)
                    {
                        int g = 0;
                        string[] words = line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    mincharge[u] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    fuelcharge[u] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    surcharge[u] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    custcharge[u] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                    }
                    else if (linenum == 4)
                    {
                        int g = 0;
                        // Only the first two numbers are used, capacity charge then transformation
                        // charge. A line with one number leaves transcharge[u] at its default of
                        // 0.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    capcharge[u] = Convert.ToDouble(word);

                                }
                                else if (g == 1)
                                {
                                    transcharge[u] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                    
                    } else if (linenum == 5)
                    {
                        int g = 0;
                        // Rate type, primary start and primary end are parsed as integers, so a
                        // fractional value in those positions throws. For example, 2 4 9 0.8 gives
                        // rate type 2, start 4, end 9 and ratchet 0.8.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    ratetype[u] = Convert.ToInt32(word);
                                }
                                else if (g == 1)
                                {
                                    startpr[u] = Convert.ToInt32(word);
                                }
                                else if (g == 2)
                                {
                                    endpr[u] = Convert.ToInt32(word);
                                }
                                else if (g == 3)
                                {
                                    ratchet[u] = Convert.ToDouble(word);
                                }

                            }
                            g++;
                        }
                    }

                    else if (linenum <= 15)
                    {
                        int g = 0;
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempprimary[u].Consumption.EnergyOrPower[j] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    tempprimary[u].Consumption.PricePerUnit[j] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    tempprimary[u].Demand.EnergyOrPower[j] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    tempprimary[u].Demand.PricePerUnit[j] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                        // j advances even for a short or blank line, so no step line can be left
                        // out. Values the line does not supply keep whatever the step arrays held
                        // before.
                        j++;
                    }

                    else if (linenum <= 25)
                    {
                        int g = 0;
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempnonprime[u].Consumption.EnergyOrPower[z] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    tempnonprime[u].Consumption.PricePerUnit[z] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    tempnonprime[u].Demand.EnergyOrPower[z] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    tempnonprime[u].Demand.PricePerUnit[z] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                        z++;
                    }
                    else
                    {
                        // Any line past 25 is treated as the separator. Its content is ignored, u
                        // moves to the next block, and both step counters restart.
                        u++;
                        z = 0;
                        j = 0;
                        // linenum is set to 0 and then incremented to 1 below, so the next line is
                        // read as a type line. The count line is never looked for again.
                        linenum = 0;
                    }
                    linenum++;
                }
            }
            // Rates are handed out in file order within each utility: with types 1, 2, 1 the two
            // electric rates land in Rate[0] and Rate[1] of Urate[0], and the gas rate in Rate[0]
            // of Urate[1].
            for (int r = 0; r < i; r++)
            {
                // rateslot is taken from the counter for this rate's utility before that counter
                // is advanced further down, which gives the rates of each utility slots 0, 1, 2
                // and so on.
                if (type[r] == 1)
                {

                    rateslot = elec;
                }
                else if (type[r] == 2)
                {

                    rateslot = gas;
                }
                else if (type[r] == 3)
                {

                    rateslot = oil;
                }
                // type[r] must be 1, 2 or 3: it picks Urate[type-1] directly, so 0 gives index -1
                // and 4 or more runs past the three utility tables. An unknown type also leaves
                // rateslot at the slot of the previous rate, which is then overwritten.
                aard.Urate[type[r] - 1].Rate[rateslot].RateCode = tempcode[r];
                aard.Urate[type[r] - 1].Rate[rateslot].RateDescription = tempdescript[r];
                aard.Urate[type[r] - 1].Rate[rateslot].MinimumBill = mincharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].FuelAdjustment = fuelcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].Surcharge = surcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].CustomerCharge = custcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].CapacityCharge = capcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].TransformationCharge = transcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].RateType = ratetype[r];
                aard.Urate[type[r] - 1].Rate[rateslot].StartPrimary = startpr[r];
                aard.Urate[type[r] - 1].Rate[rateslot].EndPrimary = endpr[r];
                aard.Urate[type[r] - 1].Rate[rateslot].RatchetRate = ratchet[r];
                // These assign the step arrays by reference, so the rate shares them with
                // tempprimary and tempnonprime rather than holding its own copy.
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Consumption.EnergyOrPower = tempprimary[r].Consumption.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Consumption.PricePerUnit = tempprimary[r].Consumption.PricePerUnit;
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Demand.EnergyOrPower = tempprimary[r].Demand.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Demand.PricePerUnit = tempprimary[r].Demand.PricePerUnit;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Consumption.EnergyOrPower = tempnonprime[r].Consumption.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Consumption.PricePerUnit = tempnonprime[r].Consumption.PricePerUnit;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Demand.EnergyOrPower = tempnonprime[r].Demand.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Demand.PricePerUnit = tempnonprime[r].Demand.PricePerUnit;
                // The counter moves on only after the rate is stored, so the next rate of the same
                // utility goes into the following slot.
                if (type[r] == 1)
                {

                    elec++;
                }
                else if (type[r] == 2)
                {

                    gas++;
                }
                else if (type[r] == 3)
                {
                    oil++;
                }

            }
            // Each utility's nRates becomes the number of rates of that type that were
            // distributed, while aard.nRates takes the file's count i.
            aard.Urate[0].nRates = elec;
            aard.Urate[1].nRates = gas;
            aard.Urate[2].nRates = oil;
            // UtilityType is set to 1, 2 and 3 for the three tables whether or not any rate of
            // that type was read.
            aard.Urate[0].UtilityType = 1;
            aard.Urate[1].UtilityType = 2;
            aard.Urate[2].UtilityType = 3;
            aard.nRates = i;
        }

        /// <summary>
        /// Same file format as ReadinUtility, but here the tenth non-primary step line (linenum 25)
        /// also ends the block and moves u on. No separator line comes between blocks: the next
        /// block begins at once with its type line.
        /// </summary>
        public void ReadinUtility2(string ratefile)
        {
            // These temporary arrays and counters play the same roles as in ReadinUtility, with u
            // as the block index in file order.
            string[] tempcode = new string[90];
            string[] tempdescript = new string[90];
            int[] type = new int[90];
            int[] ratetype = new int[90];
            double[] capcharge = new double[90];
            double[] mincharge = new double[90];
            double[] fuelcharge = new double[90];
            double[] surcharge = new double[90];
            double[] custcharge = new double[90];
            double[] transcharge = new double[90];
            bool[] resoncharge = new bool[90];
            double[] ratchet = new double[90];
            int[] startpr = new int[90];
            int[] endpr = new int[90];
            RateStepSets[] tempprimary = new RateStepSets[90];
            RateStepSets[] tempnonprime = new RateStepSets[90];
            for (int k = 0; k < 90; k++)
            {
                tempprimary[k] = new RateStepSets();
                tempnonprime[k] = new RateStepSets();
            }
            int elec, gas, oil, rateslot, u, j, z, nratesread, linenum, i;

            elec = 0;
            gas = 0;
            oil = 0;
            rateslot = 0;
            u = 0;
            linenum = 0;
            j = 0;
            z = 0;
            i = 0;
            using (StreamReader sr = new StreamReader(ratefile))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (linenum == 0)
                    {
                        // As in ReadinUtility, the count line is read only once, because the
                        // end-of-block branch sets linenum so that each later block begins at its
                        // type line.
                        string[] words = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                nratesread = Convert.ToInt32(word);
                                i = nratesread;
                            }
                        }
                    }
                    else if (linenum == 1)
                    {
                        // A single space is also a separator here, and the last token still
                        // overwrites type[u], so the utility type must be the final token on the
                        // line.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                type[u] = Convert.ToInt32(word);
                            }
                        }
                    }
                    else if (linenum == 2)
                    {
                        int g = 0;
                        // The code and description come from the first two fields. Splitting only
                        // on tabs or double spaces keeps a description's single spaces inside one
                        // field.
                        string[] words = line.Split(new string[] { "\t", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempcode[u] = word;
                                }
                                if (g == 1)
                                {
                                    tempdescript[u] = word;
                                }
                            }
                            g++;
                        }
                    }
                    else if (linenum == 3)
                    {
                        int g = 0;
                        // These are the same four charges as in ReadinUtility, one number per
                        // token, in the order minimum, fuel, surcharge, customer.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    mincharge[u] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    fuelcharge[u] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    surcharge[u] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    custcharge[u] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                    }
                    else if (linenum == 4)
                    {
                        int g = 0;
                        // The first number is the capacity charge and the second the
                        // transformation charge; any others are ignored.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    capcharge[u] = Convert.ToDouble(word);

                                }
                                else if (g == 1)
                                {
                                    transcharge[u] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }

                    }
                    else if (linenum == 5)
                    {
                        int g = 0;
                        // Rate type, primary start and primary end are integers and the ratchet is
                        // a double, in the same order as in ReadinUtility.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    ratetype[u] = Convert.ToInt32(word);
                                }
                                else if (g == 1)
                                {
                                    startpr[u] = Convert.ToInt32(word);
                                }
                                else if (g == 2)
                                {
                                    endpr[u] = Convert.ToInt32(word);
                                }
                                else if (g == 3)
                                {
                                    ratchet[u] = Convert.ToDouble(word);
                                }

                            }
                            g++;
                        }
                    }

                    else if (linenum <= 15)
                    {
                        // Primary steps 0 to 9 come from linenum 6 to 15, counted by j, in the
                        // four-column step layout.
                        int g = 0;
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempprimary[u].Consumption.EnergyOrPower[j] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    tempprimary[u].Consumption.PricePerUnit[j] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    tempprimary[u].Demand.EnergyOrPower[j] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    tempprimary[u].Demand.PricePerUnit[j] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                        j++;
                    }

                    else if (linenum <= 24)
                    {
                        // This branch stops at 24, so it fills non-primary steps 0 to 8. The tenth
                        // step is read by the linenum 25 branch below.
                        int g = 0;
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempnonprime[u].Consumption.EnergyOrPower[z] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    tempnonprime[u].Consumption.PricePerUnit[z] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    tempnonprime[u].Demand.EnergyOrPower[z] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    tempnonprime[u].Demand.PricePerUnit[z] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                        z++;
                    }
                    else if (linenum == 25)
                    {
                        // z is 9 when this branch runs, so this line fills the last non-primary
                        // step before the block is closed.
                        int g = 0;
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                if (g == 0)
                                {
                                    tempnonprime[u].Consumption.EnergyOrPower[z] = Convert.ToDouble(word);
                                }
                                else if (g == 1)
                                {
                                    tempnonprime[u].Consumption.PricePerUnit[z] = Convert.ToDouble(word);
                                }
                                else if (g == 2)
                                {
                                    tempnonprime[u].Demand.EnergyOrPower[z] = Convert.ToDouble(word);
                                }
                                else if (g == 3)
                                {
                                    tempnonprime[u].Demand.PricePerUnit[z] = Convert.ToDouble(word);
                                }
                            }
                            g++;
                        }
                        // Moving to the next rate right after the last step line means the
                        // following line is read as the utility type of the next block.
                        u++;
                        z = 0;
                        j = 0;
                        linenum = 0;
                    }
                    linenum++;
                }
            }
            // Distribution into aard.Urate follows the same slot rules as in ReadinUtility, keyed
            // on type[r] and the three per-utility counters.
            for (int r = 0; r < i; r++)
            {
                if (type[r] == 1)
                {
                    rateslot = elec;
                }
                else if (type[r] == 2)
                {
                    rateslot = gas;
                }
                else if (type[r] == 3)
                {
                    rateslot = oil;
                }
                aard.Urate[type[r] - 1].Rate[rateslot].RateCode = tempcode[r];
                aard.Urate[type[r] - 1].Rate[rateslot].RateDescription = tempdescript[r];
                aard.Urate[type[r] - 1].Rate[rateslot].MinimumBill = mincharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].FuelAdjustment = fuelcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].Surcharge = surcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].CustomerCharge = custcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].CapacityCharge = capcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].TransformationCharge = transcharge[r];
                aard.Urate[type[r] - 1].Rate[rateslot].RateType = ratetype[r];
                aard.Urate[type[r] - 1].Rate[rateslot].StartPrimary = startpr[r];
                aard.Urate[type[r] - 1].Rate[rateslot].EndPrimary = endpr[r];
                aard.Urate[type[r] - 1].Rate[rateslot].RatchetRate = ratchet[r];
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Consumption.EnergyOrPower = tempprimary[r].Consumption.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Consumption.PricePerUnit = tempprimary[r].Consumption.PricePerUnit;
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Demand.EnergyOrPower = tempprimary[r].Demand.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].Primary.Demand.PricePerUnit = tempprimary[r].Demand.PricePerUnit;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Consumption.EnergyOrPower = tempnonprime[r].Consumption.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Consumption.PricePerUnit = tempnonprime[r].Consumption.PricePerUnit;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Demand.EnergyOrPower = tempnonprime[r].Demand.EnergyOrPower;
                aard.Urate[type[r] - 1].Rate[rateslot].NonPrimary.Demand.PricePerUnit = tempnonprime[r].Demand.PricePerUnit;
                if (type[r] == 1)
                {
                    elec++;
                }
                else if (type[r] == 2)
                {
                    gas++;
                }
                else if (type[r] == 3)
                {
                    oil++;
                }
            }
            // The per-utility counts, the fixed UtilityType values and the file's total i are
            // stored the same way as in ReadinUtility.
            aard.Urate[0].nRates = elec;
            aard.Urate[1].nRates = gas;
            aard.Urate[2].nRates = oil;
            aard.Urate[0].UtilityType = 1;
            aard.Urate[1].UtilityType = 2;
            aard.Urate[2].UtilityType = 3;
            aard.nRates = i;
        }
        /// <summary>
        /// Loads peak-demand schedules and attaches them to electric rates. Each block is one code
        /// line, 36 lines holding 12 months times 3 rows of up to 24 hourly integers, then one
        /// separator line. At most 30 blocks can be buffered.
        /// </summary>
        public void ReadinDemand(string demandfile)
        {
            // Each block's code and schedule share the index blockIndex, so tempcode[k] names the
            // schedule in tempdemand[k].
            string[] tempcode = new string[30];
            ElectricDemandDatas[] tempdemand = new ElectricDemandDatas[30];
            int blockIndex, i, j, z, i2, c;
            // Every buffer slot gets its own ElectricDemandDatas before reading, so any block
            // index the file reaches can be written to.
            for (c = 0; c < 30; c++)
            {
                tempdemand[c] = new ElectricDemandDatas();
            }
            // i is the line within the current block: 0 for the code line, 1 to 36 for schedule
            // rows, and anything higher for the separator.
            blockIndex = 0;
            i = 0;
            z = 0;
            i2 = 0;
            using (StreamReader sr = new StreamReader(demandfile))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (i == 0)
                    {
                        string[] words = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                // The last token on the code line becomes the schedule code that
                                // rates are matched against.
                                tempcode[blockIndex] = word;
                            }
                        }
                    }
                    else if (i <= 36)
                    {
                        j = 0;
                        // The line number decides where the row goes: i fills month (i-1)/3 and
                        // row (i-1)%3, so i = 7 fills month 2, row 0, and the tokens fill hours 0
                        // upward.
                        string[] words = line.Split(new string[] { "\t", "   ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string word in words)
                        {
                            if (word.Trim() != "" && word.Trim() != " ")
                            {
                                // j counts skipped blank tokens as well, so a line with more than
                                // 24 fields, or blank pieces among its tokens, runs past the hour
                                // dimension.
                                tempdemand[blockIndex].PeakSetting[i2, z, j] = Convert.ToInt32(word);
                            }
                            j++;
                        }
                        // Three rows make up each month: after rows 0, 1 and 2, z wraps back to 0
                        // and the month index i2 moves on. Line 36 is the third row of month 11.
                        z++;
                        if (z > 2)
                        {
                            z = 0;
                            i2++;
                        }
                    }
                    else
                    {
                        // The separator's content is ignored. It only closes the block and sends
                        // the month and row counters back to 0 for the next block.
                        blockIndex++;
                        z = 0;
                        i2 = 0;
                        j = 0;
                        // i is set to -1 so that the increment below brings it to 0, making the
                        // next line a code line.
                        i = -1;
                    }
                    i++;
                }
            }
            // This relies on ReadinUtility having filled Urate[0] first, since nRates and the
            // RateCode values come from there.
            for (int g = 0; g < aard.Urate[0].nRates; g++)
            {
                // Only rates with RateType 3 take a schedule from the file. Every other electric
                // rate gets a fresh schedule whose 12 by 3 by 24 entries are all set to 0.
                if (aard.Urate[0].Rate[g].RateType == 3)
                {
                    // Every buffered schedule is compared with the rate code. If several match,
                    // the last match wins. If none match, DemandSched is left as it was.
                    for (i = 0; i < tempcode.Length; i++)
                    {
                        // The null check skips buffer slots that no block filled, since all 30
                        // slots are compared whatever the file held.
                        if (tempcode[i] != null && tempcode[i] == aard.Urate[0].Rate[g].RateCode)
                        {
                            // A new schedule is created for each match and filled one value at a
                            // time from tempdemand[i], covering all 12 months, 3 rows and 24
                            // hours.
                            aard.Urate[0].Rate[g].DemandSched = new ElectricDemandDatas();
                            for (i2 = 0; i2 < 12; i2++)
                            {
                                for (z = 0; z < 3; z++)
                                {
                                    for (j = 0; j < 24; j++)
                                    {
                                        aard.Urate[0].Rate[g].DemandSched.PeakSetting[i2, z, j] = tempdemand[i].PeakSetting[i2, z, j];
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A rate that is not a demand rate still gets a schedule object, explicitly
                    // zeroed over the same 12 by 3 by 24 range.
                    aard.Urate[0].Rate[g].DemandSched = new ElectricDemandDatas();
                    for (i2 = 0; i2 < 12; i2++)
                    {
                        for (z = 0; z < 3; z++)
                        {
                            for (j = 0; j < 24; j++)
                            {
                                aard.Urate[0].Rate[g].DemandSched.PeakSetting[i2, z, j] = 0;
                            }
                        }
                    }
                }
            }
        }
    }
}
