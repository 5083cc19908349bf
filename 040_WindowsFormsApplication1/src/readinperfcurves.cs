/*
 * Loads performance curve objects from a text file laid out one field per line, and can write them
 * back out. readinperf looks for a line whose first comma- or semicolon-separated token is
 * Curve:Biquadratic, Curve:Cubic, Curve:Quadratic or Curve:Exponent. It then takes the first token
 * of each following line as the next field, until readaline reports an empty line or end of file.
 * Cubic and quadratic curves share the cubics array and are told apart by the type field, so
 * together they have 30 slots, while the other two kinds have 20 each. The public counts are set
 * only after the whole file has been read, and writeoutperfcurves loops up to them, so it should
 * run after readinperf has returned.
 */
using System;

using EnergyPlusLibrary;
using System.IO;

namespace WindowsFormsApplication1
{
    public class readinperfcurves
    {
        /// <summary>
        /// Holds both Curve:Cubic (type 0) and Curve:Quadratic (type 1) objects in file order, so
        /// ncubic counts the two kinds together; a 31st such curve in one file throws
        /// IndexOutOfRangeException.
        /// </summary>
        public cubiccurve[] cubics = new cubiccurve[30];
        /// <summary>
        /// Fixed capacities of 20: a 21st biquadratic or exponent curve in one file throws
        /// IndexOutOfRangeException before any count has been stored.
        /// </summary>
        public biquadraticcurve[] biquadratics = new biquadraticcurve[20];
        public exponentcurve[] exponentials = new exponentcurve[20];

        /// <summary>
        /// Number of filled slots at the front of each array. They are assigned only at the end of
        /// readinperf, so an exception partway through leaves the values from the previous call, or
        /// zero on a fresh object.
        /// </summary>
        public int nexponent;
        public int nbiquadratic;
        public int ncubic;

        /// <summary>
        /// Each call refills the arrays from index 0 and resets the counts. Slots beyond the new
        /// counts may still hold curves from an earlier call, but writeoutperfcurves never reaches
        /// them because it loops only up to the counts.
        /// </summary>
        public void readinperf(string infile)
        {
            using (StreamReader thefile = new StreamReader(infile))
            {
                int bicounter = 0;
                int cubcounter = 0;
                int expcounter = 0;

                string line;

                while ((line = thefile.ReadLine()) != null)
                {
                    // Only a ! in the very first column is treated as a comment here; an indented
                    // comment line is passed over as well, because its first token matches no
                    // keyword.
                    if (!line.StartsWith("!"))
                    {
                        if (line != "")
                        {
                            // Only the first token of the keyword line is used, so a name written
                            // after the keyword on the same line is ignored and the name is taken
                            // from the next line. Matching is exact and case-sensitive after
                            // trimming.
                            string linecontent = line.Split(new string[] { ",", ";" },
                                StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            if (linecontent == "Curve:Biquadratic")
                            {
                                // Field positions: 0 is the name, 1 to 6 fill coeffs[0..5], 7 and
                                // 8 xlimits, 9 and 10 ylimits, and 11 and 12 flimits; any further
                                // lines before the empty line are read and dropped.
                                biquadratics[bicounter] = new biquadraticcurve();

                                // Position of the current field, counted from the line after the
                                // keyword, which is position 0.
                                int counter = 0;
                                string templine;

                                // A curve's fields end only at an empty line or end of file, not at
                                // a semicolon. Two curves with no empty line between them run into
                                // each other.
                                while ((templine = readaline(thefile)) != "")
                                {
                                    if (counter == 0)
                                    {
                                        biquadratics[bicounter].name = templine;
                                    }
                                    else if (counter == 1)
                                    {
                                        biquadratics[bicounter].coeffs[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 2)
                                    {
                                        biquadratics[bicounter].coeffs[1] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 3)
                                    {
                                        biquadratics[bicounter].coeffs[2] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 4)
                                    {
                                        biquadratics[bicounter].coeffs[3] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 5)
                                    {
                                        biquadratics[bicounter].coeffs[4] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 6)
                                    {
                                        biquadratics[bicounter].coeffs[5] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 7)
                                    {
                                        biquadratics[bicounter].xlimits[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 8)
                                    {
                                        biquadratics[bicounter].xlimits[1] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 9)
                                    {
                                        biquadratics[bicounter].ylimits[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 10)
                                    {
                                        biquadratics[bicounter].ylimits[1] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 11)
                                    {
                                        biquadratics[bicounter].flimits[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 12)
                                    {
                                        biquadratics[bicounter].flimits[1] = Convert.ToDouble(templine);
                                    }
                                    counter++;
                                }
                                // Counted even if the curve ended early: an empty line right after
                                // the keyword still takes a slot, leaving a curve with no name and
                                // fields as constructed.
                                bicounter++;

                            }
                            
                            else if (linecontent == "Curve:Cubic")
                            {
                                cubics[cubcounter] = new cubiccurve();
                                // type tells cubic from quadratic within the shared array. For a
                                // cubic, positions 1 to 4 go to coeffs[0..3], 5 and 6 to xlimits,
                                // and 7 and 8 to flimits.
                                cubics[cubcounter].type = 0;
                                int counter = 0;
                                string templine;

                                while ((templine = readaline(thefile)) != "")
                                {
                                    
                                        if (counter == 0)
                                        {
                                            cubics[cubcounter].name = templine;
                                        }
                                        else if (counter == 1)
                                        {
                                            cubics[cubcounter].coeffs[0] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 2)
                                        {
                                            cubics[cubcounter].coeffs[1] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 3)
                                        {
                                            cubics[cubcounter].coeffs[2] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 4)
                                        {
                                            cubics[cubcounter].coeffs[3] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 5)
                                        {
                                            cubics[cubcounter].xlimits[0] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 6)
                                        {
                                            cubics[cubcounter].xlimits[1] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 7)
                                        {
                                            cubics[cubcounter].flimits[0] = Convert.ToDouble(templine);
                                        }
                                        else if (counter == 8)
                                        {
                                            cubics[cubcounter].flimits[1] = Convert.ToDouble(templine);
                                        }
                                    
                                    counter++;
                                }
                                cubcounter++;

                            }
                            else if (linecontent == "Curve:Quadratic")
                            {
                                cubics[cubcounter] = new cubiccurve();
                                // A quadratic has one coefficient fewer, so every later field sits
                                // one position earlier than for a cubic: position 4 is xlimits[0]
                                // here but coeffs[3] there, and coeffs[3] is not written for a
                                // quadratic.
                                cubics[cubcounter].type = 1;
                                int counter = 0;
                                string templine;

                                while ((templine = readaline(thefile)) != "")
                                {
                                    if (counter == 0)
                                    {
                                        cubics[cubcounter].name = templine;
                                    }
                                    else if (counter == 1)
                                    {
                                        cubics[cubcounter].coeffs[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 2)
                                    {
                                        cubics[cubcounter].coeffs[1] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 3)
                                    {
                                        cubics[cubcounter].coeffs[2] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 4)
                                    {
                                        cubics[cubcounter].xlimits[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 5)
                                    {
                                        cubics[cubcounter].xlimits[1] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 6)
                                    {
                                        cubics[cubcounter].flimits[0] = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 7)
                                    {
                                        cubics[cubcounter].flimits[1] = Convert.ToDouble(templine);
                                    }

                                    counter++;
                                }
                                cubcounter++;

                            }
                            else if (linecontent == "Curve:Exponent")
                            {
                                // Exponent curves use scalar members rather than arrays: positions
                                // 1 to 3 are the three coefficients, 4 and 5 the x range, and 6
                                // and 7 the output range.
                                exponentials[expcounter] = new exponentcurve();

                                int counter = 0;
                                string templine;

                                while ((templine = readaline(thefile)) != "")
                                {
                                    if (counter == 0)
                                    {
                                        exponentials[expcounter].name = templine;
                                    }
                                    else if (counter == 1)
                                    {
                                        exponentials[expcounter].coeff1 = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 2)
                                    {
                                        exponentials[expcounter].coeff2 = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 3)
                                    {
                                        exponentials[expcounter].coeff3 = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 4)
                                    {
                                        exponentials[expcounter].minx = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 5)
                                    {
                                        exponentials[expcounter].maxx = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 6)
                                    {
                                        exponentials[expcounter].minf = Convert.ToDouble(templine);
                                    }
                                    else if (counter == 7)
                                    {
                                        exponentials[expcounter].maxf = Convert.ToDouble(templine);
                                    }


                                    counter++;
                                }
                                expcounter++;

                            }

                        }
                    }

                }
                // Each counter was advanced after its last curve, so it equals the number read;
                // for example, two biquadratics leave bicounter at 2, with slots 0 and 1 filled.
                nexponent = expcounter;
                nbiquadratic = bicounter;
                ncubic = cubcounter;

            }
        }

        /// <summary>
        /// Returns the first comma- or semicolon-separated token of the next line, trimmed, or an
        /// empty string at end of file or on an empty line. A line of only spaces, or one whose
        /// first field is blank, such as '   , !- note', also trims to an empty string. Callers
        /// therefore treat such a line as the end of the curve too.
        /// </summary>
        public string readaline(StreamReader sr)
        {
            string line = sr.ReadLine();
            string output;
            if (!string.IsNullOrEmpty(line))
            {
                output = line.Split(new string[] { ",", ";" },
                        StringSplitOptions.RemoveEmptyEntries)[0].Trim();
            }
            else
            {
                output = "";
            }
            return output;
        }

        /// <summary>
        /// Writes the curves grouped by kind: biquadratics first, then cubics and quadratics in
        /// read order, then exponents, so the output order can differ from the input file. The
        /// empty line written after each curve is what readinperf needs to end a curve's field
        /// list. The caller owns the writer and must flush or close it.
        /// </summary>
        public void writeoutperfcurves(StreamWriter sw)
        {
            for (int j = 0; j < nbiquadratic; j++)
            {
                // Null slots below the count are skipped rather than written.
                if (this.biquadratics[j] != null)
                {
                    this.biquadratics[j].writeout(sw);
                    sw.WriteLine();
                }
            }

            for (int j = 0; j < ncubic; j++)
            {
                if (this.cubics[j] != null)
                {
                    this.cubics[j].writeout(sw);
                    sw.WriteLine();
                }
            }

            for (int j = 0; j < nexponent; j++)
            {
                if (this.exponentials[j] != null)
                {
                    this.exponentials[j].writeout(sw);
                    sw.WriteLine();
                }
            }
        }
    }
}
