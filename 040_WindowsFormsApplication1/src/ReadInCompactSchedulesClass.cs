/*
 * Reads a text file of schedule objects into the public Schedules and typelimits arrays.
 * readinschedules looks for Schedule:Compact and ScheduleTypeLimits headers and then reads each
 * object one line per field. readaline takes the first comma- or semicolon-separated field of a
 * line, and readaline2 sorts compact-schedule lines into Through, For, Interpolate or Until
 * entries. A blank line or end of file ends an object. nschedules and nlimits are set only after
 * the whole file is read.
 */
using System;
using System.IO;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public class ReadInCompactSchedulesClass
    {
        public void readinschedules(string infile)
        {
            using (StreamReader sr = new StreamReader(infile))
            {
                // These hold the index of the last object filled and start at -1. The final counts
                // are these plus one, so a file with no matching objects gives 0.
                int ns = -1;
                int nt = -1;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!(line.StartsWith("!") || line == ""))
                    {
                        // The header keyword is the text before the first comma or semicolon. Only
                        // the two exact spellings below are recognised.
                        string firstvalue = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        if (firstvalue == "Schedule:Compact" || firstvalue == "SCHEDULE:COMPACT")
                        {
                            ns++;
                            Schedules[ns] = new EPcompactschedule();
                            // The next two lines must each hold one field: first the schedule
                            // name, then its limits type name.
                            string name = readaline(sr);
                            Schedules[ns].name = name;
                            name = readaline(sr);
                            Schedules[ns].limitstypename = name;
                            // nd, nda and np index the current Through, For and Until entries. nda
                            // resets on each Through and np on each For, so a For before any
                            // Through, or an Until before any For, indexes -1 and throws.
                            int nd = -1;
                            returnread output = new returnread();
                            int nda = -1;
                            int np = -1;
                            // Type 0 ends this schedule; readaline2 returns it for a blank line,
                            // end of file or an unknown keyword.
                            while ((output = readaline2(sr)).type != 0)
                            {
                                if (output.type == 1)
                                {
                                    nd++;
                                    Schedules[ns].datedata[nd] = new EPthroughdate();
                                    string dateread = output.returnstring;
                                    // "Through: 12/31," gives month 12 and day 31.
                                    string[] datestring = dateread.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                    Schedules[ns].datedata[nd].month = Convert.ToInt32(datestring[0]);
                                    Schedules[ns].datedata[nd].day = Convert.ToInt32(datestring[1]);
                                    Schedules[ns].ndates = nd+1;
                                    nda = -1;
                                }
                                else if (output.type == 2)
                                {
                                    nda++;
                                    Schedules[ns].datedata[nd].dayinfo[nda] = new EPscheduledays();
                                    // Only the first comma-separated token after For: is stored.
                                    Schedules[ns].datedata[nd].dayinfo[nda].daytypes = output.returnstring;
                                    Schedules[ns].datedata[nd].ndays = nda+1;
                                    np = -1;
                                }
                                else if (output.type == 3)
                                {
                                    // Values other than exactly No or Yes leave interpolate
                                    // unchanged.
                                    if(output.returnstring == "No")
                                        Schedules[ns].datedata[nd].dayinfo[nda].interpolate = 0;
                                    else if(output.returnstring == "Yes")
                                        Schedules[ns].datedata[nd].dayinfo[nda].interpolate = 1;
                                }
                                else if (output.type == 4)
                                {
                                    np++;
                                    Schedules[ns].datedata[nd].dayinfo[nda].times[np] = new EPtimelimits();
                                    // "Until: 24:00, 1.0;" gives hour 24, minute 0 and value 1.0.
                                    Schedules[ns].datedata[nd].dayinfo[nda].times[np].hour = Convert.ToInt32(output.time1);
                                    Schedules[ns].datedata[nd].dayinfo[nda].times[np].minute = Convert.ToInt32(output.time2);
                                    Schedules[ns].datedata[nd].dayinfo[nda].times[np].value = Convert.ToDouble(output.returnvalue);
                                    Schedules[ns].datedata[nd].dayinfo[nda].nlimits = np + 1;
                                }
                            }
                        }
                        else if (firstvalue == "ScheduleTypeLimits" || firstvalue == "SCHEDULETYPELIMITS")
                        {
                            nt++;
                            typelimits[nt] = new EPscheduletypelimits();
                            string name;
                            int j = 0;
                            // Fields are taken by position until a blank line or end of file:
                            // name, range, then numeric type. Any further lines are consumed and
                            // ignored.
                            while ((name = readaline(sr)) != "")
                            {
                                if (j == 0)
                                    typelimits[nt].name = name;
                                else if (j == 1)
                                    typelimits[nt].range = name;
                                else if (j == 2)
                                {
                                    typelimits[nt].numerictype = name;
                                    // The range is expected as lower:upper. 0:1 with Continuous
                                    // gives contlimits 0.0 and 1.0, and with Discrete gives
                                    // disclimits 0 and 1; other types set neither.
                                    string[] rangestring = typelimits[nt].range.Split(new string[] {":" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (typelimits[nt].numerictype == "Continuous" || typelimits[nt].numerictype == "CONTINUOUS")
                                    {
                                        typelimits[nt].contlimits[0] = Convert.ToDouble(rangestring[0]);
                                        typelimits[nt].contlimits[1] = Convert.ToDouble(rangestring[1]);
                                    }
                                    else if (typelimits[nt].numerictype == "Discrete" || typelimits[nt].numerictype == "DISCRETE")
                                    {
                                        typelimits[nt].disclimits[0] = Convert.ToInt32(rangestring[0]);
                                        typelimits[nt].disclimits[1] = Convert.ToInt32(rangestring[1]);
                                    }
                                }
                                j++;
                            }

                        }
                    }
                }
                nschedules = ns+1;
                nlimits = nt+1;
            }
        }
        /// <summary>
        /// Returns the trimmed first comma- or semicolon-separated field. An empty line or end of
        /// file gives an empty string, which callers treat as the end of an object.
        /// </summary>
        public string readaline(StreamReader sr)
        {
            string line;
            if ((line = sr.ReadLine()) == "" || line == null)
            { return ""; }
            else
            {
                return line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
            }
        }
        /// <summary>
        /// Types are Through 1, For 2, Interpolate 3 and Until 4. A blank line, end of file or any
        /// other keyword gives 0, and matching is case-sensitive.
        /// </summary>
        public returnread readaline2(StreamReader sr)
        {
            string line = sr.ReadLine();
            string name;
            int type = 0;
            returnread returnvalue = new returnread();
            if (line != "" && line != null)
            {
                string[] output = line.Split(new string[] { ":",";",","}, StringSplitOptions.RemoveEmptyEntries);
                name = output[0].Trim();
                if (name == "Through")
                {
                    type = 1; returnvalue.returnstring = output[1].Trim();
                }
                if (name == "For")
                {
                    type = 2; returnvalue.returnstring = output[1].Trim();
                }
                if (name == "Interpolate")
                {
                    type = 3; returnvalue.returnstring = output[1].Trim();
                }
                if (name == "Until")
                {
                    type = 4;
                    returnvalue.time1 = output[1].Trim();
                    returnvalue.time2 = output[2].Trim();
                    // "Until: 24:00," splits into only three parts, so the value comes from the
                    // next line, which this call consumes.
                    if (output.Length < 4)
                        returnvalue.returnvalue = readaline(sr);
                    else
                        returnvalue.returnvalue = output[3].Trim();
                }
            }
            else
                name = "";
            returnvalue.type = type;
            return returnvalue;            
        }
        /// <summary>
        /// A 301st schedule or a 16th type-limits object throws IndexOutOfRangeException.
        /// </summary>
        public EPcompactschedule[] Schedules = new EPcompactschedule[300];
        public EPscheduletypelimits[] typelimits = new EPscheduletypelimits[15];
        public int nschedules;
        public int nlimits;
        public EPsurfpropothersidecoefficients surfaceproperty = new EPsurfpropothersidecoefficients();
    }
}
