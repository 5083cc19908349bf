/*
 * Loads demand peak-setting schedules from a text file into the first utility's rate list, and
 * writes rate data back out as text. ReadinDemand2 parses blocks of one name line plus 36 numeric
 * rows into temporary buffers. It then gives a copy to each type-3 rate of aard.Urate[0] whose
 * RateCode matches a block name, and gives every other rate an all-zero schedule. writeoutdemand
 * and writeoutdemand1 emit those 12×3×24 grids for type-3 rates; writeoutrateinfo and
 * writeoutrateinfo1 dump every rate of the three Urate entries. The "1" variants add a blank line
 * after each rate, and all five methods read or replace state held in aard.
 */
using System;
using System.IO;

namespace ZoneLoadsLib
{
    public partial class BuildingData
    {
        //********************************************************************************
        //*  Routines Concerned with Rate Data for Plant Operations
        //********************************************************************************

        // Update demand ratchet data
        public void ReadinDemand2(string demandfile)
        {
            // Block names and block schedules share an index, set by curIndex, which is how the
            // matching loop below pairs rname[j] with tmprate[j]. At most 30 blocks fit in these
            // buffers.
            string[] rname = new string[30];
            ElectricDemandDatas[] tmprate = new ElectricDemandDatas[30];
            for (int i = 0; i < 30; i++)
                tmprate[i] = new ElectricDemandDatas();
            // curIndex counts finished blocks. curNo is the first PeakSetting index and advances
            // every three rows, m is the second index (0 to 2), numOfTok is the hour column, and
            // iline is the line position within the current block.
            int curIndex = 0;
            int curNo = 0;
            int numOfTok = 0;
            int iline = 0;
            int m = 0;

            using (StreamReader demandf = new StreamReader(demandfile))
            {
                string line;
                // Each block is 37 lines: one name line followed by 36 rows of up to 24 integers,
                // that is 12 groups of 3 rows.
                while ((line = demandf.ReadLine()) != null)
                {
                    if (iline == 0)
                    {
                        // Only a tab or a run of three spaces separates fields here, so single
                        // spaces stay inside a name. Every segment is written to the same slot, so
                        // the last one on the line becomes the block name; for example
                        // "A1<tab>RATE7" stores "RATE7".
                        string[] sperators = new string[] { "\t", "   " };
                        string[] words = line.Split(sperators, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string seg in words)
                        {
                            if ((seg.Trim() != "") && (seg.Trim() != " "))
                            {
                                rname[curIndex] = seg;
                            }
                        }
                    }
                    else if (iline <= 35)
                    {
                        // For rows 1 to 35, each token goes to hour column numOfTok. A row with
                        // more than 24 tokens indexes past the grid, and a non-integer token makes
                        // Convert.ToInt32 throw.
                        numOfTok = 0;
                        char[] sperators = new char[] { '\t', ' ', ' ', ' ', ' ' };
                        string[] words = line.Split(sperators, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string seg in words)
                        {
                            if ((seg.Trim() != "") && (seg.Trim() != " "))
                            {
                                tmprate[curIndex].PeakSetting[curNo, m, numOfTok] = Convert.ToInt32(seg);
                            }
                            numOfTok = numOfTok + 1;
                        }
                        m = m + 1;
                        // After the third row of a group, m returns to 0 and curNo advances, so
                        // rows 1–3 fill curNo 0, rows 4–6 fill curNo 1, and row 36 ends group 11.
                        if (m > 2)
                        {
                            m = 0;
                            curNo = curNo + 1;
                        }
                    }
                    else if (iline == 36)
                    {
                        // Row 36 is parsed exactly like the other rows; after that the block is
                        // closed.
                        numOfTok = 0;
                        char[] sperators = new char[] { '\t', ' ', ' ', ' ', ' ' };
                        string[] words = line.Split(sperators, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string seg in words)
                        {
                            if ((seg.Trim() != "") && (seg.Trim() != " "))
                            {
                                tmprate[curIndex].PeakSetting[curNo, m, numOfTok] = Convert.ToInt32(seg);
                            }
                            numOfTok = numOfTok + 1;
                        }
                        m = m + 1;
                        if (m > 2)
                        {
                            m = 0;
                            curNo = curNo + 1;
                        }
                        // Closing the block moves to the next buffer slot and resets every
                        // counter. iline becomes -1 so that the increment below makes the next
                        // line a name line again.
                        curIndex = curIndex + 1;
                        m = 0;
                        curNo = 0;
                        numOfTok = 0;
                        iline = -1;
                    }
                    iline = iline + 1;
                }
            }

            // Every buffered name is matched against rate codes.
            for (int i = 0; i < aard.Urate[0].nRates; i++)
            {
                // Only rate type 3 receives a file schedule. A type-3 rate whose code matches no
                // block name keeps whatever DemandSched it already had; if several blocks share
                // its code, the later block's copy is the one left.
                if (aard.Urate[0].Rate[i].RateType == 3)
                {
                    for (int j = 0; j < rname.Length; j++)
                    {
                        if ((rname[j] != null) && (rname[j] == aard.Urate[0].Rate[i].RateCode))
                        {
                            // A fresh object is filled element by element, so the rate does not
                            // share the buffer tmprate[j].
                            aard.Urate[0].Rate[i].DemandSched = new ElectricDemandDatas();
                            for (int mo = 0; mo < 12; mo++)
                                for (int n = 0; n < 3; n++)
                                    for (int k = 0; k < 24; k++)
                                        aard.Urate[0].Rate[i].DemandSched.PeakSetting[mo, n, k] =
                                            tmprate[j].PeakSetting[mo, n, k];
                        }
                    }
                }
                else
                {
                    // Any other rate type gets a new schedule with all 12×3×24 entries at zero,
                    // replacing any earlier one.
                    aard.Urate[0].Rate[i].DemandSched = new ElectricDemandDatas();
                    for (int mo = 0; mo < 12; mo++)
                        for (int n = 0; n < 3; n++)
                            for (int k = 0; k < 24; k++)
                                aard.Urate[0].Rate[i].DemandSched.PeakSetting[mo, n, k] = 0;
                }
            }
        }

        /// <summary>
        /// Writes each type-3 rate of aard.Urate[0] as its RateCode line followed by 36 lines of 24
        /// space-separated values. With no blank line between rates, this is the block layout
        /// ReadinDemand2 parses, provided the code has no tab or three-space run. It reads
        /// DemandSched of every type-3 rate, so those must already be set.
        /// </summary>
        public void writeoutdemand(string outputdemandfile)
        {
            // subroutine added to output 
            using (StreamWriter outputdemand = File.CreateText(outputdemandfile))
            {
                for (int i = 0; i < aard.Urate[0].nRates; i++)
                {
                    if (aard.Urate[0].Rate[i].RateType == 3)
                    {
                        outputdemand.WriteLine("{0}", aard.Urate[0].Rate[i].RateCode);
                        for (int m = 0; m < 12; m++)
                            for (int n = 0; n < 3; n++)
                            {
                                for (int k = 0; k < 24; k++)
                                    outputdemand.Write("{0} ", aard.Urate[0].Rate[i].DemandSched.PeakSetting[m, n, k]);
                                outputdemand.WriteLine();
                            }
                    }
                }
            }

        }

        /// <summary>
        /// Same output as writeoutdemand plus an empty line after each rate's 36 rows.
        /// ReadinDemand2 would take that empty line as the next block's name line and then try to
        /// parse the RateCode line as numbers.
        /// </summary>
        public void writeoutdemand1(string outputdemandfile)
        {
            using (StreamWriter outputdemand = File.CreateText(outputdemandfile))
            {
                for (int i = 0; i < aard.Urate[0].nRates; i++)
                {
                    if (aard.Urate[0].Rate[i].RateType == 3)
                    {
                        outputdemand.WriteLine("{0}", aard.Urate[0].Rate[i].RateCode);
                        for (int m = 0; m < 12; m++)
                            for (int n = 0; n < 3; n++)
                            {
                                for (int k = 0; k < 24; k++)
                                    outputdemand.Write("{0} ", aard.Urate[0].Rate[i].DemandSched.PeakSetting[m, n, k]);
                                outputdemand.WriteLine();

                            }
                        outputdemand.WriteLine();
                    }
                }
            }
        }
        /// <summary>
        /// Writes aard.nRates, then a 25-line record for each rate of Urate[0], Urate[1] and
        /// Urate[2] in that order. The record holds the utility type, code and description, four
        /// charge values, two charges followed by two literal zeros, and the type with primary
        /// start/end and ratchet rate. Ten primary and ten non-primary tier lines of consumption
        /// and demand quantity/price pairs follow.
        /// </summary>
        public void writeoutrateinfo(string outputratefile)
        {
            using (StreamWriter outputrateinfo = File.CreateText(outputratefile))
            {

                outputrateinfo.WriteLine(aard.nRates);
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < aard.Urate[i].nRates; j++)
                    {
                        outputrateinfo.WriteLine(aard.Urate[i].UtilityType);
                        outputrateinfo.WriteLine("{0}  {1}", aard.Urate[i].Rate[j].RateCode, aard.Urate[i].Rate[j].RateDescription);
                        outputrateinfo.WriteLine("{0} {1}  {2} {3}", aard.Urate[i].Rate[j].MinimumBill, aard.Urate[i].Rate[j].FuelAdjustment,
                            aard.Urate[i].Rate[j].Surcharge, aard.Urate[i].Rate[j].CustomerCharge);
                        outputrateinfo.WriteLine("{0} {1} 0 0", aard.Urate[i].Rate[j].CapacityCharge, aard.Urate[i].Rate[j].TransformationCharge);
                        outputrateinfo.WriteLine("{0} {1} {2} {3}", aard.Urate[i].Rate[j].RateType, aard.Urate[i].Rate[j].StartPrimary,
                            aard.Urate[i].Rate[j].EndPrimary, aard.Urate[i].Rate[j].RatchetRate);
                        // Each tier section is always ten lines, which keeps every record at a
                        // fixed 25 lines.
                        for (int m = 0; m < 10; m++)
                            outputrateinfo.WriteLine("{0} {1} {2} {3}", aard.Urate[i].Rate[j].Primary.Consumption.EnergyOrPower[m],
                                aard.Urate[i].Rate[j].Primary.Consumption.PricePerUnit[m],
                                aard.Urate[i].Rate[j].Primary.Demand.EnergyOrPower[m], aard.Urate[i].Rate[j].Primary.Demand.PricePerUnit[m]);
                        for (int m = 0; m < 10; m++)
                            outputrateinfo.WriteLine("{0} {1} {2} {3}", aard.Urate[i].Rate[j].NonPrimary.Consumption.EnergyOrPower[m],
                                aard.Urate[i].Rate[j].NonPrimary.Consumption.PricePerUnit[m],
                                aard.Urate[i].Rate[j].NonPrimary.Demand.EnergyOrPower[m], aard.Urate[i].Rate[j].NonPrimary.Demand.PricePerUnit[m]);
                    }
            }
        }
        /// <summary>
        /// Same record layout as writeoutrateinfo, with an empty line after every rate, giving 26
        /// lines per rate.
        /// </summary>
        public void writeoutrateinfo1(string outputratefile)
        {
            using (StreamWriter outputrateinfo = File.CreateText(outputratefile))
            {

                outputrateinfo.WriteLine(aard.nRates);
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < aard.Urate[i].nRates; j++)
                    {
                        outputrateinfo.WriteLine(aard.Urate[i].UtilityType);
                        outputrateinfo.WriteLine("{0}  {1}", aard.Urate[i].Rate[j].RateCode, aard.Urate[i].Rate[j].RateDescription);
                        outputrateinfo.WriteLine("{0} {1}  {2} {3}", aard.Urate[i].Rate[j].MinimumBill, aard.Urate[i].Rate[j].FuelAdjustment,
                            aard.Urate[i].Rate[j].Surcharge, aard.Urate[i].Rate[j].CustomerCharge);
                        outputrateinfo.WriteLine("{0} {1} 0 0", aard.Urate[i].Rate[j].CapacityCharge, aard.Urate[i].Rate[j].TransformationCharge);
                        outputrateinfo.WriteLine("{0} {1} {2} {3}", aard.Urate[i].Rate[j].RateType, aard.Urate[i].Rate[j].StartPrimary,
                            aard.Urate[i].Rate[j].EndPrimary, aard.Urate[i].Rate[j].RatchetRate);
                        for (int m = 0; m < 10; m++)
                            outputrateinfo.WriteLine("{0} {1} {2} {3}", aard.Urate[i].Rate[j].Primary.Consumption.EnergyOrPower[m],
                                aard.Urate[i].Rate[j].Primary.Consumption.PricePerUnit[m],
                                aard.Urate[i].Rate[j].Primary.Demand.EnergyOrPower[m], aard.Urate[i].Rate[j].Primary.Demand.PricePerUnit[m]);
                        for (int m = 0; m < 10; m++)
                            outputrateinfo.WriteLine("{0} {1} {2} {3}", aard.Urate[i].Rate[j].NonPrimary.Consumption.EnergyOrPower[m],
                                aard.Urate[i].Rate[j].NonPrimary.Consumption.PricePerUnit[m],
                                aard.Urate[i].Rate[j].NonPrimary.Demand.EnergyOrPower[m], aard.Urate[i].Rate[j].NonPrimary.Demand.PricePerUnit[m]);
                        outputrateinfo.WriteLine();
                    }
            }
        }
    }
}
