/*
 * Reads fan part-load tables from FANPLR1.TAB in the given folder into fixed arrays that hold up
 * to 20 tables. Each table is an 18-line block: a header line with a name and two integer types, a
 * line with a row count and three limits, fifteen data lines, then one line that only advances to
 * the next table. When loading ends, plrindex equals the number of blocks completed.
 */
using System;
using System.Text;
using System.IO;

namespace ZoneLoadsLib
{
    public class FanPLR
	{
		public string[] plrname = new string[20];
        public StringBuilder[] plrinfo = new StringBuilder[20];
        public double[,,] plrtabledata = new double[20, 4, 15];  // tableindex, rows, columns
        public double[,] plrtableminmax = new double[20, 3];
        public int[,] plrtype = new int[20, 2];
        public int[] plrlinenum = new int[20];
        private int linenum;
        private int count;
        public int plrindex;

        /// <summary>
        /// Tokens are split on tabs or on three-space separators. A non-numeric token makes Convert
        /// throw FormatException, and more than 20 blocks throw IndexOutOfRangeException.
        /// </summary>
        public void loadplrtables(string enpcpath)
		{
            // Resetting the counters lets the same instance reload from scratch.
            linenum = 0;
            count = 0;
            plrindex = 0;

			using (var sr = new StreamReader(Path.Combine(enpcpath, "FANPLR1.TAB")))
			{
				string theLine;
				while((theLine = sr.ReadLine()) != null)
				{
					if (linenum == 0)
					{
						string[] words =  theLine.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
						count = 0;
						foreach (var word in words)
						{
							if (word.Trim() != "" && word.Trim() != " ")
							{
								if (count == 0) plrname[plrindex] = word;
                                if (count == 1) plrtype[plrindex, 0] = Convert.ToInt32(word);
								if (count == 2) plrtype[plrindex, 1] = Convert.ToInt32(word);
							}
							// count advances for every token, so a token's position alone decides
							// which field it fills.
							count++;
						}
					}
					else if (linenum == 1)
					{
						// plrinfo keeps the raw text of the limits line and of the fifteen data
						// lines.
						plrinfo[plrindex] = new StringBuilder();
						plrinfo[plrindex].AppendLine(theLine);

						string[] words = theLine.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
						count = 0;
						foreach (var word in words)
						{
							if (word.Trim() != "" && word.Trim() != " ")
							{
								if (count == 0) plrlinenum[plrindex] = Convert.ToInt32(word);
                                if (count == 1) plrtableminmax[plrindex, 0] = Convert.ToDouble(word);
                                if (count == 2) plrtableminmax[plrindex, 1] = Convert.ToDouble(word);
                                if (count == 3) plrtableminmax[plrindex, 2] = Convert.ToDouble(word);
							}
							count++;
						}
					}
					else if (linenum <= 16)
					{
						plrinfo[plrindex].AppendLine(theLine);
						string[] words = theLine.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
						count = 0;
						foreach (var word in words)
						{
							if (word.Trim() != "" && word.Trim() != " " && linenum <= (plrlinenum[plrindex] + 1))
							{
                                // Transposes the file: the k-th token on a data line goes to row
                                // k, so a data line can carry at most four numbers.
                                plrtabledata[plrindex, count, linenum - 2] = Convert.ToDouble(word);
							}
							count++;
						}
					}
					else
					{
						plrindex++;
						// Set to -1 so the increment below makes the next line the header of the
						// following block.
						linenum = -1;
					}
                    linenum++;
				}
			}
		}
	}
}
