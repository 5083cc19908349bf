/*
 * Writes the building's zone loads to a text file and, in simple mode, merges the systems served
 * by each plant into one system per plant. writeLoads runs under the invariant culture and
 * restores the caller's culture in a finally block. It emits a header, five quoted title lines,
 * then one fixed-layout block per zone, whose line counts follow the zone's own surface,
 * partition, slab and people counts. condensesimplesystems reads connections from a snapshot of
 * the system array and writes each plant's result into the slot with the plant's index, then
 * rewires every plant to that slot and nulls the remaining slots. Both methods read and change
 * shared BuildingData fields such as nzones, zones, systems, plants and nsystems.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace ZoneLoadsLib
{
    public partial class BuildingData
    {
        /// <summary>
        /// File.CreateText creates or overwrites the file at the given path, and the using block
        /// closes it even when a write throws. Every zone from 0 to nzones-1 is written, so zones
        /// must hold at least nzones entries.
        /// </summary>
        public void writeLoads(string outputloadsfile)
        {
            string loadsfile = outputloadsfile;

            using (StreamWriter outputfile = File.CreateText(loadsfile))
            {
                // CurrentCulture belongs to this thread only, so switching it affects the ToString
                // calls here without touching other threads. The saved value is put back in the
                // finally block even if a write fails.
                CultureInfo savedculture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                try
                {

                // Header line: the zone count followed by the literal values 1 and 2, each
                // preceded by two spaces.
                outputfile.WriteLine("  {0}  {1}  {2}", nzones, 1, 2);

                // The five title lines are written in single quotes, one per line, so
                // loadstitleblock needs at least five entries.
                outputfile.WriteLine("'{0}'", userinfo.loadstitleblock[0]);
                outputfile.WriteLine("'{0}'", userinfo.loadstitleblock[1]);
                outputfile.WriteLine("'{0}'", userinfo.loadstitleblock[2]);
                outputfile.WriteLine("'{0}'", userinfo.loadstitleblock[3]);
                outputfile.WriteLine("'{0}'", userinfo.loadstitleblock[4]);

                // Each zone block is written in a fixed order: name, counts, three values, two
                // rows of twelve conditions, the surface, partition, slab and people lines, the
                // lighting and loads lines, ten monthly rows and five hourly rows.
                for (int loop = 0; loop < nzones; loop++)
                {
                    outputfile.WriteLine("'{0}'", zones[loop].ZoneName);
                    // These four counts also bound the surface, partition, slab and people loops
                    // below, so the file holds exactly that many lines of each kind after this
                    // line.
                    outputfile.WriteLine("  {0}  {1}  {2}  {3}", zones[loop].nSurfaces, zones[loop].nPartitions, zones[loop].nSlabs, zones[loop].nPeopleTypes);
                    // Formats use the invariant culture set above, so every numeric field is
                    // written with a decimal point.
                    outputfile.WriteLine("  {0}  {1}  {2}", zones[loop].Value[0].ToString("f2"),
                        zones[loop].Value[1].ToString("f2"), zones[loop].Value[2].ToString("f2"));

                    //write two rows of 12 values
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        // data is read as two rows of twelve columns, row 0 and then row 1. Each
                        // value is followed by two spaces, so the row ends with a trailing
                        // separator before WriteLine.
                        outputfile.Write("{0}  ", zones[loop].dzConditions.ZSLData.data[0, loop1].ToString("f1"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzConditions.ZSLData.data[1, loop1].ToString("f1"));
                    }
                    outputfile.WriteLine();



                    // One line per surface: an exposure tag, a construction tag, then nine numeric
                    // fields. The exposure tag is 'H ' when SurfaceKind is 1 and Exposure is 0,
                    // and a compass tag from 'N ' through 'NW' for SurfaceKind 0 with Exposure 0
                    // to 7 in that order, so Exposure 3 gives 'SE'. Any other pair, such as
                    // SurfaceKind 1 with Exposure 2, writes no exposure tag.
                    for (int loop1 = 0; loop1 < zones[loop].nSurfaces; loop1++)
                    {
                        //first write extra stuff
                        if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 0)
                        {
                            outputfile.Write("'H '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 0)
                        {
                            outputfile.Write("'N '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 1)
                        {
                            outputfile.Write("'NE'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 2)
                        {
                            outputfile.Write("'E '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 3)
                        {
                            outputfile.Write("'SE'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 4)
                        {
                            outputfile.Write("'S '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 5)
                        {
                            outputfile.Write("'SW'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 6)
                        {
                            outputfile.Write("'W '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].Exposure == 7)
                        {
                            outputfile.Write("'NW'  ");
                        }

                        // The construction tag is chosen independently of the exposure tag.
                        // SurfaceKind 0 maps ConstructionCode 0 to 6 onto 'A ' to 'G '.
                        // SurfaceKind 1 maps codes 0 to 25 onto the one-based number padded to two
                        // characters, so code 4 gives '5 ' and code 9 gives '10'. Codes outside
                        // these ranges write no tag.
                        if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 0)
                        {
                            outputfile.Write("'A '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 1)
                        {
                            outputfile.Write("'B '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 2)
                        {
                            outputfile.Write("'C '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 3)
                        {
                            outputfile.Write("'D '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 4)
                        {
                            outputfile.Write("'E '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 5)
                        {
                            outputfile.Write("'F '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 0 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 6)
                        {
                            outputfile.Write("'G '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 0)
                        {
                            outputfile.Write("'1 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 1)
                        {
                            outputfile.Write("'2 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 2)
                        {
                            outputfile.Write("'3 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 3)
                        {
                            outputfile.Write("'4 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 4)
                        {
                            outputfile.Write("'5 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 5)
                        {
                            outputfile.Write("'6 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 6)
                        {
                            outputfile.Write("'7 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 7)
                        {
                            outputfile.Write("'8 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 8)
                        {
                            outputfile.Write("'9 '  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 9)
                        {
                            outputfile.Write("'10'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 10)
                        {
                            outputfile.Write("'11'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 11)
                        {
                            outputfile.Write("'12'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 12)
                        {
                            outputfile.Write("'13'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 13)
                        {
                            outputfile.Write("'14'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 14)
                        {
                            outputfile.Write("'15'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 15)
                        {
                            outputfile.Write("'16'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 16)
                        {
                            outputfile.Write("'17'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 17)
                        {
                            outputfile.Write("'18'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 18)
                        {
                            outputfile.Write("'19'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 19)
                        {
                            outputfile.Write("'20'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 20)
                        {
                            outputfile.Write("'21'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 21)
                        {
                            outputfile.Write("'22'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 22)
                        {
                            outputfile.Write("'23'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 23)
                        {
                            outputfile.Write("'24'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 24)
                        {
                            outputfile.Write("'25'  ");
                        }
                        else if (zones[loop].dzSurfaces.ZEData[loop1].SurfaceKind == 1 &&
                            zones[loop].dzSurfaces.ZEData[loop1].ConstructionCode == 25)
                        {
                            outputfile.Write("'26'  ");
                        }


                        // The nine numeric fields follow in a fixed order with fixed decimals:
                        // gross area f1, color, weight f1, U-value f4, glass area f2, glass
                        // U-value f4, shading coefficient f3, sash type and shading device. Color,
                        // SashType and ShadingDevice are stored from zero and written from one, so
                        // a Color of 0 prints as 1.
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].GrossArea.ToString("f1"));
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].Color + 1);
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].WeightPerArea.ToString("f1"));
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].UValue.ToString("f4"));
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].AreaOfGlass.ToString("f2"));
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].UValueOfGlass.ToString("f4"));
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].ShadingCoeff.ToString("f3"));
                        outputfile.Write("{0}  ", zones[loop].dzSurfaces.ZEData[loop1].SashType + 1);
                        // The last field has no trailing spaces, and WriteLine then ends the
                        // surface line.
                        outputfile.Write("{0}", zones[loop].dzSurfaces.ZEData[loop1].ShadingDevice + 1);
                        outputfile.WriteLine();
                    }

                    for (int loop1 = 0; loop1 < zones[loop].nPartitions; loop1++)
                    {
                        // Partition line: Value[0] to Value[2], then HeatGainFlag+1, Value[3],
                        // HeatLossFlag+1 and Value[4]. The flags sit between the values, so each
                        // partition's Value needs five entries, and each value is written with
                        // five decimals. A HeatGainFlag of 0 is written as 1.
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].Value[0].ToString("f5"));
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].Value[1].ToString("f5"));
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].Value[2].ToString("f5"));
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].HeatGainFlag + 1);
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].Value[3].ToString("f5"));
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].HeatLossFlag + 1);
                        outputfile.Write("{0}  ", zones[loop].dzPartns.ZPnData[loop1].Value[4].ToString("f5"));
                        outputfile.WriteLine();
                    }

                    for (int loop1 = 0; loop1 < zones[loop].nSlabs; loop1++)
                    {
                        // Slab line: the perimeter with one decimal and the edge R-value with two.
                        outputfile.Write("{0}  ", zones[loop].dzSlabs.ZSData[loop1].Perimeter.ToString("f1"));
                        outputfile.Write("{0}  ", zones[loop].dzSlabs.ZSData[loop1].RValueAtEdge.ToString("f2"));

                        outputfile.WriteLine();
                    }

                    for (int loop1 = 0; loop1 < zones[loop].nPeopleTypes; loop1++)
                    {
                        // Occupancy line: ActivityLevel is written one-based, then the number of
                        // people at that level with two decimals. For example, level 2 with 3.5
                        // people gives "3  3.50  ".
                        outputfile.Write("{0}  ", zones[loop].dzOcc.ZOData[loop1].ActivityLevel + 1);
                        outputfile.Write("{0}  ", zones[loop].dzOcc.ZOData[loop1].NPeopleAtLevel.ToString("f2"));

                        outputfile.WriteLine();
                    }

                    //write out if the lighting load is per square feet - needed for rate extension of checker.
                    if (zones[loop].dzLoads.PerFootSq == false)
                    {
                        // PerFootSq false writes flag 1 and true writes flag 2. The else-if covers
                        // the only other value of the bool, so each zone gets exactly one flag.
                        outputfile.Write("1  ");
                    }
                    else if (zones[loop].dzLoads.PerFootSq)
                    {
                        outputfile.Write("2  ");
                    }

                    // The flag shares a line with Value[0] and Value[1] at four decimals. The next
                    // line starts with a literal 0 and carries Value[2] to Value[6], so
                    // dzLoads.Value needs at least seven entries.
                    outputfile.Write("{0}  ", zones[loop].dzLoads.Value[0].ToString("f4"));
                    outputfile.Write("{0}  ", zones[loop].dzLoads.Value[1].ToString("f4"));

                    outputfile.WriteLine();
                    outputfile.WriteLine("0  {0}  {1}  {2}  {3}  {4}", zones[loop].dzLoads.Value[2].ToString("f4"),
                        zones[loop].dzLoads.Value[3].ToString("f4"), zones[loop].dzLoads.Value[4].ToString("f4"),
                        zones[loop].dzLoads.Value[5].ToString("f4"), zones[loop].dzLoads.Value[6].ToString("f4"));

                    //print out the class fracs
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        // Monthly fractions: ten rows of twelve, two rows per set, taken from
                        // ZSLData[4] first and then from sets 0, 1, 2 and 3. Each set therefore
                        // needs a 2 by 12 data array, and ZSLData needs five sets.
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[4].data[0, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[4].data[1, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[0].data[0, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[0].data[1, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[1].data[0, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[1].data[1, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[2].data[0, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[2].data[1, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[3].data[0, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 12; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzMonthFracs.ZSLData[3].data[1, loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 24; loop1++)
                    {
                        // Hourly fractions follow the same set order as the monthly ones, index 4
                        // first and then 0 to 3, with one row of 24 values per set.
                        outputfile.Write("{0}  ", zones[loop].dzHourFracs.ZSL24Data[4].data[loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 24; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzHourFracs.ZSL24Data[0].data[loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 24; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzHourFracs.ZSL24Data[1].data[loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();

                    for (int loop1 = 0; loop1 < 24; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzHourFracs.ZSL24Data[2].data[loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                    for (int loop1 = 0; loop1 < 24; loop1++)
                    {
                        outputfile.Write("{0}  ", zones[loop].dzHourFracs.ZSL24Data[3].data[loop1].ToString("f2"));
                    }
                    outputfile.WriteLine();
                }
                }
                finally
                {
                    // Restoring here, inside the using block, puts the caller's culture back
                    // before the file is closed, whether the zone loop completed or threw.
                    Thread.CurrentThread.CurrentCulture = savedculture;
                }
            }
        }


        /// <summary>
        /// In simple mode with more than two systems, replaces the systems served by each plant
        /// with one combined system at the same index as the plant, then leaves one system per
        /// plant. Plant loop index is reused as the system index, so this assumes nplants is no
        /// larger than the six plant connection slots allocated below.
        /// </summary>
        public void condensesimplesystems()
        {
            // One helper instance serves every equatesystems call below, which produces each
            // SystemDatas stored into subsystems and systems from the one passed in.
            equateclassforzll insysteq = new equateclassforzll();

            // Outside simple mode, or with two or fewer systems, the method leaves systems and
            // plants unchanged.
            if (simplemode == true && nsystems > 2)
            {
                //make an array of subsystems that are keyed to the plant equip.
                SystemDatas[] subsystems = new SystemDatas[50];
                PlanttoSystemConnections[] planttosubsys = new PlanttoSystemConnections[6];
                // Array Clone gives a new array holding the same system references. Assigning a
                // new object to systems[i] later therefore leaves originals[i] pointing at the
                // system that was there at the start.
                SystemDatas[] originals = (SystemDatas[])systems.Clone();
                for (int loop = 0; loop < nplants; loop++)
                {
                    // nsubcount counts the systems this plant connects to and restarts at zero for
                    // each plant. subsystems is reused across plants, but only its first nsubcount
                    // entries are read for the current plant.
                    int nsubcount = 0;
                    SystemDatas tempsys = new SystemDatas();

                    planttosubsys[loop] = new PlanttoSystemConnections();
                    // Slots are scanned in ascending order, so subsystems[0] is the
                    // lowest-numbered connected system. That system later supplies the combined
                    // system's base settings and its name.
                    for (int loop1 = 0; loop1 < 50; loop1++)
                    {
                        if (plants[loop].PtoS.SystemConnect[loop1])
                        {
                            subsystems[nsubcount] = new SystemDatas();
                            // The connection flag is recorded in this plant's own
                            // PlanttoSystemConnections, created fresh for each plant above.
                            planttosubsys[loop].SystemConnect[loop1] = true;
                            // Copies are taken from originals, so a slot that an earlier plant
                            // replaced with its combined system is still read as it was.
                            subsystems[nsubcount] = insysteq.equatesystems(originals[loop1]);
                            nsubcount++;
                        }
                    }

                    //now condense each subsystem into one by each plant
                    if (nsubcount > 1)
                    {
                        // The combined system starts from the first subsystem, with its supply
                        // total, exhaust total and coil value zeroed. The first subsystem is
                        // visited again in the loop below, so without the reset its amounts would
                        // be counted twice. Example: coil values 10 and 15 sum to 25 rather than
                        // 35.
                        tempsys = insysteq.equatesystems(subsystems[0]);
                        tempsys.dsAirSys.Air2.Value[0] = 0;
                        tempsys.dsAirSys.Air2.Value[2] = 0;
                        tempsys.dsCCoil.DX.DirectX.Value[0] = 0;

                        for (int loop2 = 0; loop2 < nsubcount; loop2++)
                        {
                            // Zone flags from every subsystem are merged into the combined system
                            // across the 100 zone slots.
                            for (int loop1 = 0; loop1 < 100; loop1++)
                            {
                                if (subsystems[loop2].StoZ.ZoneConnect[loop1])
                                {
                                    // Supply and exhaust CFM are summed into Value[0] and Value[2]
                                    // per connected zone. Subsystem A with zones 0 and 1 at 200
                                    // and 300 supply, plus subsystem B with zone 3 at 500, gives a
                                    // total of 1000. If two subsystems flag the same zone, the
                                    // later one's name and parameters overwrite the earlier ones,
                                    // while both CFM amounts are added.
                                    tempsys.StoZ.ZoneConnect[loop1] = true;
                                    tempsys.dsAirSys.zonenames[loop1] = subsystems[loop2].dsAirSys.zonenames[loop1];
                                    tempsys.dsAirSys.Air2.BoosterFan[loop1, 0] = subsystems[loop2].dsAirSys.Air2.BoosterFan[loop1, 0];
                                    tempsys.dsAirSys.Air2.BoosterFan[loop1, 1] = subsystems[loop2].dsAirSys.Air2.BoosterFan[loop1, 1];
                                    // A fresh parameter object replaces the base one for this
                                    // zone. Only the multiplier, supply, exhaust, per-person and
                                    // per-square-foot values are carried over from the subsystem.
                                    tempsys.dsZoneParms[loop1] = new DataSysZoneParms();
                                    tempsys.dsZoneParms[loop1].Multiplier = subsystems[loop2].dsZoneParms[loop1].Multiplier;
                                    tempsys.dsZoneParms[loop1].SupplyCFM = subsystems[loop2].dsZoneParms[loop1].SupplyCFM;
                                    tempsys.dsZoneParms[loop1].ExhaustCFM = subsystems[loop2].dsZoneParms[loop1].ExhaustCFM;
                                    tempsys.dsZoneParms[loop1].cfmPerPerson = subsystems[loop2].dsZoneParms[loop1].cfmPerPerson;
                                    tempsys.dsZoneParms[loop1].cfmPerSqFoot = subsystems[loop2].dsZoneParms[loop1].cfmPerSqFoot;
                                    tempsys.dsAirSys.Air2.Value[0] += subsystems[loop2].dsZoneParms[loop1].SupplyCFM;
                                    tempsys.dsAirSys.Air2.Value[2] += subsystems[loop2].dsZoneParms[loop1].ExhaustCFM;

                                }
                            }
                            // The coil value is added once per subsystem.
                            tempsys.dsCCoil.DX.DirectX.Value[0] += subsystems[loop2].dsCCoil.DX.DirectX.Value[0];
                        }
                        // Both zone counts are set to the number of zones flagged in ZoneConnect.
                        int nzoneconnected = 0;
                        for (int loop1 = 0; loop1 < 100; loop1++)
                        {
                            if (tempsys.StoZ.ZoneConnect[loop1]) nzoneconnected++;
                        }
                        tempsys.nZones = nzoneconnected;


                        tempsys.dsAirSys.nzones = nzoneconnected;
                        {
                            // The combined name is the text before the first comma of the first
                            // subsystem's name, with empty pieces dropped. So "Sys1,Sys2" becomes
                            // "Sys1", and ",Sys1" also gives "Sys1".
                            string sysname = subsystems[0].SysName.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0];

                            tempsys.SetName(sysname);
                        }
                    }
                    // A plant with no connected system gets an empty system.
                    if (nsubcount > 1)
                    {
                        // Writes into the system slot with the plant's index. A later plant that
                        // connects to this slot reads the original system from originals.
                        systems[loop] = insysteq.equatesystems(tempsys);
                        // nsubsystems holds how many systems were merged, for example 3 when three
                        // systems fed this plant.
                        systems[loop].nsubsystems = nsubcount;
                    }
                    else if (nsubcount == 1)
                    {
                        systems[loop] = insysteq.equatesystems(subsystems[0]);
                        // A single connected system is stored as it was, and nsubsystems 0 marks
                        // that nothing was merged.
                        systems[loop].nsubsystems = 0;
                    }
                    else
                    {
                        systems[loop] = tempsys;
                        systems[loop].nsubsystems = 0;
                    }


                }
                // Every plant is rewired to a single system at its own index, matching the slot
                // that its combined or copied system was written to above.
                for (int loop = 0; loop < nplants; loop++)
                {
                    plants[loop].nSystems = 1;

                    // All 50 connection flags are cleared first, so only the own-index flag stays
                    // set.
                    for (int loop1 = 0; loop1 < 50; loop1++)
                    {
                        plants[loop].PtoS.SystemConnect[loop1] = false;
                    }

                    plants[loop].PtoS.SystemConnect[loop] = true;
                }
                // One system per plant remains. The slots past them are cleared so no stale system
                // remains connected or reachable.
                nsystems = nplants;

                for (int loop = nplants; loop < 50; loop++)
                {
                    systems[loop] = null;
                }
            }
        }
    }
}
