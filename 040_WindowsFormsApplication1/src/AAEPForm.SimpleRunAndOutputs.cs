/*
 * Sets up the building's air systems and plants with default coil, fan and boiler values, runs the
 * external calculation engine, and then handles its reports and plot windows. writetransfersimple
 * writes the xfer.$$$ input file into the executable's directory, and runcalcandoutputsimple
 * starts HHCALC32.exe there and reads the engine's three text reports back. It rewrites their
 * header text and passes control to simplepostprocess. When wordoutput is above zero, writeword
 * turns each text report into a Word document through Office interop. The menu handlers set
 * wordoutput, open the reports, or show monthly and pie plots built from files named after
 * currentsavefile in readwritepath. The shared state is bld, readwritepath, currentsavefile,
 * executablename, wordoutput and wordout, and wordout tells the report-opening handlers whether
 * .doc files were produced.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

using CommandLib;
using EnergyPlusLibrary;
using ZoneLoadsLib;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {

        #region functions


        private void convert2zptolshape()
        {

        }

        /// <summary>
        /// Fills in derived and default values for each air system and then each plant, reading and
        /// writing bld in place. Systems are handled first because the plant pass reads the
        /// systems' coil types and system indices to decide chiller and boiler counts.
        /// </summary>
        private void initializesimplesystemandplants()
        {

            // This runs before everything else, so any field it sets that is also assigned below
            // ends up with the value written below.
            convert2zpto5zpdefault(); // convert to 5.0 default file 


            
            // Only systems 0 through bld.nsystems - 1 are prepared. The plant pass below can still
            // look at system slots above that range.
            for (int loopvar=0; loopvar<bld.nsystems;loopvar++)
            {
                // There are always 100 zone slots, so ZoneConnect and dsZoneParms must each hold
                // at least 100 entries.
                for (int zpindex=0;zpindex<100;zpindex++)
                {
                    if (bld.systems[loopvar].StoZ.ZoneConnect[zpindex]==true)
                    {
                        // Airflows are added onto the values already in Air2.Value[0] and
                        // Value[2], and nothing here clears them first. For example, two connected
                        // zones supplying 400 and 600 CFM add 1000 to Value[0].
                        bld.systems[loopvar].dsAirSys.Air2.Value[0] +=bld.systems[loopvar].dsZoneParms[zpindex].SupplyCFM;
                        bld.systems[loopvar].dsAirSys.Air2.Value[2]+=bld.systems[loopvar].dsZoneParms[zpindex].ExhaustCFM;
                        }
                }
             
      
                // set the weather stuff
                bld.systems[loopvar].dsAirSys.Air2.Value[3] =bld.systems[loopvar].dsAirSys.Air1.SetPoint[1]-bld.systems[loopvar].dsAirSys.SupplyTempDiff;    // set the design saf temp at least for systems 5-8

                // The floor coil temperature copies the design supply-air temperature computed
                // just above. For example, a SetPoint[1] of 75 with a SupplyTempDiff of 20 gives
                // 55 for both values.
                bld.systems[loopvar].dsCCoil.Ramp.FloorCoilTemp = bld.systems[loopvar].dsAirSys.Air2.Value[3];
                                               
                // The weather limits are converted from Celsius to Fahrenheit, for example 35 °C ×
                // 1.8 + 32 gives 95 °F. The wet bulb is converted the same way.
                bld.systems[loopvar].dsCCoil.DX.Weather.OutsideDryBulbMax    =  weatherinput.maxdb * 1.8 + 32.0;
                bld.systems[loopvar].dsCCoil.DX.Weather.OutsideDryBulbMin    =  weatherinput.mindb * 1.8 + 32.0;
                bld.systems[loopvar].dsCCoil.DX.Weather.OutsideWetBulbMax    =  weatherinput.maxmcwb * 1.8 + 32.0;

                // SSTData collects inputs from the coil, fan and air system so the Default calls
                // below can read them. fanSpec.Value[2] goes to supplyfanefficiency and
                // fanSpec.Value[0] goes to supplyfantotalpressure.
                bld.systems[loopvar].dsCCoil.DX.SSTData.coiltype = bld.systems[loopvar].dsCCoil.coilType;
                bld.systems[loopvar].dsCCoil.DX.SSTData.floorcoiltemp =bld.systems[loopvar].dsCCoil.Ramp.FloorCoilTemp;
                bld.systems[loopvar].dsCCoil.DX.SSTData.supplyfanefficiency =bld.systems[loopvar].dsFan.fanSpec.Value[2];
                bld.systems[loopvar].dsCCoil.DX.SSTData.supplyfantotalpressure =bld.systems[loopvar].dsFan.fanSpec.Value[0];
                bld.systems[loopvar].dsCCoil.DX.SSTData.systemindex=bld.systems[loopvar].dsAirSys.systemIndex;

                // These fixed values are written on every pass through the loop, before the
                // Default calls run.
                bld.systems[loopvar].dsCCoil.DX.DirectX.DXAdj1=.2984;
                bld.systems[loopvar].dsCCoil.DX.DirectX.DXAdj2=.1334;
                bld.systems[loopvar].dsCCoil.DX.DirectX.DXAdj3=34.6030;
                bld.systems[loopvar].dsCCoil.DX.DirectX.OldDXFLPR=.287331;

                // DirectX.Value[1] and Value[2] take the Fahrenheit outdoor maximums, so these
                // lines must come after the conversions above.
                bld.systems[loopvar].dsCCoil.DX.DirectX.Value[1]=bld.systems[loopvar].dsCCoil.DX.Weather.OutsideDryBulbMax;
                bld.systems[loopvar].dsCCoil.DX.DirectX.Value[2]=bld.systems[loopvar].dsCCoil.DX.Weather.OutsideWetBulbMax;

                // The arguments come from SSTData, which must be filled first. The calls run in
                // this order: SST, then minimum SCT and SCT by coil type, then FLPR, then the
                // power curve.
                bld.systems[loopvar].dsCCoil.DX.DirectX.DefaultSST(bld.systems[loopvar].dsCCoil.DX.SSTData.systemindex,bld.systems[loopvar].dsCCoil.DX.SSTData.floorcoiltemp,bld.systems[loopvar].dsCCoil.DX.SSTData.supplyfantotalpressure,bld.systems[loopvar].dsCCoil.DX.SSTData.supplyfanefficiency);
                bld.systems[loopvar].dsCCoil.DX.DirectX.DefaultMinSCT(bld.systems[loopvar].dsCCoil.DX.SSTData.coiltype);
                bld.systems[loopvar].dsCCoil.DX.DirectX.DefaultSCT(bld.systems[loopvar].dsCCoil.DX.SSTData.coiltype);
                bld.systems[loopvar].dsCCoil.DX.DirectX.DefaultFLPR();

                bld.systems[loopvar].dsCCoil.DX.DirectX.DefaultPowerCurve();

                // Every prepared system gets heating coil type 1 and control type 2. The plant
                // pass reads this coilType when it counts boilers.
                bld.systems[loopvar].dsHCoil.coilType=1;
                bld.systems[loopvar].dsHCoil.controlType=2;

                // Capacity is bld.tons times 12000 Btu/h per ton, so 10 tons gives 120000. This is
                // written after the Default calls above, not before them.
                bld.systems[loopvar].dsCCoil.DX.DirectX.Value[0]=bld.tons*12000.0;



                // System indices 0 through 4 are set to constant volume and index 5 and above to
                // variable volume. For example, index 6 gives IsConstantVolume = false.
                if (bld.systems[loopvar].dsAirSys.systemIndex<=4)
                {
                    bld.systems[loopvar].dsFan.IsConstantVolume = true;
                }
                else
                {
                    bld.systems[loopvar].dsFan.IsConstantVolume = false;
                }
           
            }

            // For each plant, the counts are derived from the systems it serves, and then each
            // boiler's capacity is set.
            for (int loopvar = 0; loopvar < bld.nplants; loopvar++)
            {
                // There are always ten system slots, whatever bld.nsystems is, so
                // PtoS.SystemConnect and bld.systems need at least ten entries.
                for (int sysindex = 0; sysindex < 10; sysindex++)
                {
                    // Each connected system assigns the boiler count again, so the last connected
                    // system in index order decides it. The chiller count is only ever set to zero
                    // here and is otherwise left as it was.
                    if (bld.plants[loopvar].PtoS.SystemConnect[sysindex] == true)
                    {
                        // we have a connection, get it from systems
                        if (bld.systems[sysindex].dsCCoil.coilType != (int)ConstantsWindow.iCoolingCoils.ChilledWater)
                        {
                            // not a chilled-water coil, so no chillers
                            bld.plants[loopvar].dpChillers.nChillers = 0;
                            bld.plants[loopvar].dpParms.nChillers = 0;
                        }
 
                        
                        // System indices 0, 1, 8 and 9 decide by the main heating coil, and the
                        // others decide by the reheat coil. The first loop set dsHCoil.coilType to
                        // 1 for every system below bld.nsystems, so for those systems this branch
                        // gives zero boilers.
                        if (bld.systems[sysindex].dsAirSys.systemIndex==0 || bld.systems[sysindex].dsAirSys.systemIndex==1 ||bld.systems[sysindex].dsAirSys.systemIndex==8 ||bld.systems[sysindex].dsAirSys.systemIndex==9)
                        {
                            // we have a boiler for the first coil
                            if (bld.systems[sysindex].dsHCoil.coilType>=2)
                            {
                                bld.plants[loopvar].dpBoilers.nBoilers = 1;
                                bld.plants[loopvar].dpParms.nBoilers = 1;
                            }
                            else
                            {
                                bld.plants[loopvar].dpBoilers.nBoilers = 0;
                                bld.plants[loopvar].dpParms.nBoilers = 0;
                            }

                        }
                      
                        
                        else
                        {
                            // A reheat coil type of 2 or above means the plant gets one boiler.
                            // Anything lower means it gets none.
                            if (bld.systems[sysindex].dsRHCoil.coilType>=2)
                            {
                                bld.plants[loopvar].dpBoilers.nBoilers = 1;
                                bld.plants[loopvar].dpParms.nBoilers = 1;

                            }
                            else
                            {
                                bld.plants[loopvar].dpBoilers.nBoilers = 0;
                                bld.plants[loopvar].dpParms.nBoilers = 0;
                            }

                        }


                    }
                }

                // When the count came from the branches above, this runs zero or one time. Each
                // boiler gets the same tons times 12000 capacity as the DX coil.
                for (int i = 0; i < bld.plants[loopvar].dpBoilers.nBoilers; i++) // we need to set the capacity for each boiler
                {
                    bld.plants[loopvar].dpBoilers.IndBoiler[i].Value[1] = bld.tons * 12000.0;
                }

                // In simple mode, both boiler counts are cleared after the capacities are written,
                // so IndBoiler[0].Value[1] keeps its value even though no boilers are counted.
                if (bld.simplemode == true)
                {
                    bld.plants[loopvar].dpParms.nBoilers = 0;
                    bld.plants[loopvar].dpBoilers.nBoilers = 0;
                }


            }


        }

        #endregion




        /// <summary>
        /// Stores the menu choice in whichprog: this item stores 2 and the hourly systems item
        /// below stores 3.
        /// </summary>
        private void binMethodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            whichprog = 2;
        }


        private void hourlySystemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            whichprog = 3;
        }


        /// <summary>
        /// Runs the full calculation: it writes the transfer file, starts the engine, retitles the
        /// three text reports and then calls the post-processing step. Each step needs the files
        /// left by the step before it.
        /// </summary>
        private void runcalcandoutputsimple()
        {
            
            // first write the xfer file...
          
            writetransfersimple();

            // now change the directory path

             executablename = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
           
            // The engine is expected next to this program's assembly. Its path is built from
            // executablename, which was just derived from the assembly's CodeBase.
            string ddps = Path.Combine(executablename, "HHCALC32.exe"); // this is the actual calc engines

            // now we need to call it...
           
            CommandObj newpassoff = new CommandObj();


            // The engine is given executablename as its working directory, which is where
            // writetransfersimple placed xfer.$$$. The report files are read straight after Run
            // returns, so they must exist by then.
            newpassoff.Run(ddps, null, null, executablename, 0);
    

            // we should be done and need to do the report cleanup stuff...
       
            // output reports to txt...
            string fpath = readwritepath + @"/" + Path.GetFileNameWithoutExtension(currentsavefile) + ".txt";

            // The report path is readwritepath plus the save file name without its extension, for
            // example "office.idf" gives office.txt. File.ReadAllText throws if the file is
            // missing, and string.Replace leaves the text unchanged when the old header text is
            // not found.
            string s = File.ReadAllText(fpath);
            s = s.Replace("QUANOTO-Energy and Economics Analysis Program Version 9003", "QUANOTO Detailed Energy and Economics Analysis Program Version 1.0.1");
            s = s.Replace("QUANOTO Energy & Economic Analysis  Version: 9003", "QUANOTO Detailed Energy & Economic Analysis  Version: 1.0.1");
            File.WriteAllText(fpath, s);

            // The summary report has the same base name with an "S" suffix. Its first replacement
            // matches the title without the version text.
            string fpath1 = readwritepath + @"/" + Path.GetFileNameWithoutExtension(currentsavefile) + "S.txt";
            s = File.ReadAllText(fpath1);
            s = s.Replace("QUANOTO Energy and Economics Analysis Program", "QUANOTO Detailed Energy and Economics Analysis Program");
            s = s.Replace("QUANOTO Energy & Economic Analysis  Version: 9003", "QUANOTO Detailed Energy & Economic Analysis  Version: 1.0.1");
            File.WriteAllText(fpath1, s);

            
            // The plant report has the same base name with a "P" suffix and gets the same two
            // replacements as the summary.
            string fpath2 = readwritepath + @"/" + Path.GetFileNameWithoutExtension(currentsavefile) + "P.txt";
            s = File.ReadAllText(fpath2);
            s = s.Replace("QUANOTO Energy and Economics Analysis Program", "QUANOTO Detailed Energy and Economics Analysis Program");
            s = s.Replace("QUANOTO Energy & Economic Analysis  Version: 9003", "QUANOTO Detailed Energy & Economic Analysis  Version: 1.0.1");
            File.WriteAllText(fpath2, s);

  
            // now we need to output all this stuff...

            simplepostprocess();
        }

        //============================================

        private void writetransfersimple()
        {

            // The same directory as in runcalcandoutputsimple, so xfer.$$$ lands in the directory
            // the engine is started from. The engine is run with executablename as its working
            // directory.
            executablename = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            
            // File.CreateText overwrites any earlier xfer.$$$. The lines are written in a fixed
            // order: units, a created line, a code line, the short output directory, the project
            // name, the short weather file path, a blank line, and then three rows of report
            // flags.
            using (StreamWriter output = File.CreateText(System.IO.Path.Combine(executablename, "xfer.$$$")))
            {
 
                // the data file
                // first need to write the $$$ transfer file
                // this is the only file we write if we're doing a workstation run
                // note that all directory paths end in a "\\", otherwise they're added automatically to the file name!
              
                
                   output.WriteLine("11111111"); // the units in english for now
                   // The created line ends with today's long date with the weekday removed.
                   output.Write("Created by QUANOTO E&E Analyzer Program at ");
                   
                   StringBuilder datebuilding = new StringBuilder();
                   datebuilding.Append(System.DateTime.Today.ToLongDateString());
                   // ToLongDateString follows the current culture, so these replacements only
                   // remove English weekday names followed by ", ". A date in any other language
                   // keeps its weekday.
                   datebuilding.Replace("Sunday, ", "");
                   datebuilding.Replace("Monday, ", "");
                   datebuilding.Replace("Tuesday, ", "");
                   datebuilding.Replace("Wednesday, ", "");
                   datebuilding.Replace("Thursday, ", "");
                   datebuilding.Replace("Friday, ", "");
                   datebuilding.Replace("Saturday, ", "");

                   string rdatestring = datebuilding.ToString();

                   output.Write(rdatestring); // For Sb5.0 version
                   output.WriteLine();   // for Sb5.0 version


                   output.WriteLine("9003"); // for Sb5.0 version

                   StringBuilder pathbuilding = new StringBuilder();

                   pathbuilding.Append(readwritepath);
                   pathbuilding.Append("/");

                   StringBuilder shortPathNew = new StringBuilder(255);
                   // GetShortPathName writes the short form of the output directory into a buffer
                   // with 255 characters of capacity. The trailing "/" is appended before the
                   // call, so it becomes part of the path being converted.
                   GetShortPathName(pathbuilding.ToString(), shortPathNew, shortPathNew.Capacity);
                   output.WriteLine(shortPathNew.ToString());
                  

                   StringBuilder projectNameBuilder = new StringBuilder();
                   projectNameBuilder.Append(currentsavefile);
                   // The last four characters of the save file name are removed, for example
                   // "office.idf" becomes "office". Remove throws ArgumentOutOfRangeException if
                   // currentsavefile is shorter than four characters.
                   projectNameBuilder.Remove(currentsavefile.Length - 4, 4);
                   output.WriteLine(projectNameBuilder.ToString());

                   string weatherFolder = Path.Combine(enpcpath, "WEATHER/");
                   StringBuilder weatherPathBuilder = new StringBuilder();
                   weatherPathBuilder.Append(weatherFolder);
                   weatherPathBuilder.Append(bld.Wth.WeatherName);
                   weatherPathBuilder.Append(".WTH");
                   // The buffer is emptied before it is reused, so the weather path does not start
                   // with leftover text from the directory path.
                   shortPathNew.Remove(0,shortPathNew.Length);
                    GetShortPathName(weatherPathBuilder.ToString(), shortPathNew, shortPathNew.Capacity);
                    output.WriteLine(shortPathNew.ToString());


                   output.WriteLine();


                   // the options list all on one line seperated by 3 spaces for formatting
                   for (int i = 0; i < 4; i++)
                   {
                       // Each flag is written as two spaces followed by 1 or 0. The first row has
                       // reportswitch[0] to [3], then one fixed summary flag, then five fixed
                       // flags.
                       if (bld.reportswitch[i] == true)
                       {
                           output.Write("  1");
                       }
                       else
                       {
                           output.Write("  0");
                       }
                   }



                   // always output summary
                   output.Write("  1");


                   // the remaining columns are always on, this just matches the entire shell format
                   for (int i = 0; i < 5; ++i)
                   {
                       // This completes the first row at 4 + 1 + 5 = 10 flags.
                       output.Write("  1");
                   }

                   output.WriteLine();


                   // The second row has reportswitch[4] to [11], which is eight flags, plus two
                   // fixed ones, making ten.
                   for (int i = 4; i < 12; i++)
                   {
                       if (bld.reportswitch[i] == true)
                       {
                           output.Write("  1");
                       }
                       else
                       {
                           output.Write("  0");
                       }
                   }

                   output.Write("  1");
                   output.Write("  1");

                   output.WriteLine();

                   // The third row has reportswitch[12] to [18], which is seven flags, plus three
                   // fixed ones, making ten. reportswitch must therefore hold at least 19 entries.
                   for (int i = 12; i < 19; i++)
                   {
                       if (bld.reportswitch[i] == true)
                       {
                           output.Write("  1");
                       }
                       else
                       {
                           output.Write("  0");
                       }
                   }

                   output.Write("  1");
                   output.Write("  1");
                   output.Write("  1");

                   output.WriteLine();

             
            }


            // done writing $$$ file for workstation

        }


        /// <summary>
        /// Marks the building as calculated and prepares the report views. When wordoutput is above
        /// zero it first builds the Word documents. wordout records which path was taken, and the
        /// report-opening handlers check it before opening .doc files.
        /// </summary>
        private void simplepostprocess()
        {
            

            // now get them and display them...

            if (wordoutput > 0)
            {
                // The form takes focus before the Word conversion runs. IsCalculated is set in
                // both branches, only after the Word step returns.
                this.Focus();
                writeword();
                IsCalculated = true;
                setupreportsword();
                wordout = true;
            }
            else
            {

                IsCalculated = true;
                setupreportsnoword();
                wordout = false;
            }
        }



        /// <summary>
        /// Converts up to four text reports into Word documents, one at a time, through a single
        /// Word instance that is quit at the end. A report is converted only when its text file
        /// exists. Any exception shows a modal message instead of propagating.
        /// </summary>
        private void writeword()
        {
          



                // first open the summary, and write the output

                StringBuilder reportPathBuilder = new StringBuilder();
                reportPathBuilder.Append(readwritepath);
                reportPathBuilder.Append("/");
                reportPathBuilder.Append(currentsavefile);
                // The Replace calls chain on one builder, so each step must match the suffix the
                // step before it wrote. ".idf" becomes "S.txt", then "L.txt", "P.txt" and finally
                // ".txt", which leaves reportPathBuilder holding the plain report path.
                reportPathBuilder.Replace(".idf", "S.txt");
                // For example, "office.idf" gives officeS.txt, officeL.txt, officeP.txt and
                // office.txt in turn. If currentsavefile has no ".idf", none of the replacements
                // match and all four names are the same path.
                string ops = reportPathBuilder.ToString();


                reportPathBuilder.Replace("S.txt", "L.txt");
                string opl = reportPathBuilder.ToString();

                reportPathBuilder.Replace("L.txt", "P.txt");
                string opp = reportPathBuilder.ToString();

                // From here on reportPathBuilder ends in ".txt". The summary, plant and plain document blocks below
                // rewrite it in turn, so they depend on running in this order.
                reportPathBuilder.Replace("P.txt", ".txt");
                string opt = reportPathBuilder.ToString();




            
            //////////

                object readOnly = false;
                // Missing.Value is passed by reference for every optional COM argument, so Word
                // uses its own defaults for them.
                object Nothing = System.Reflection.Missing.Value;



                // Word page margins are in points, so 20 gives narrow side margins on every
                // document made here.
                float leftmargin = 20f;
                float rightmargin = 20f;

                try
                {
                    // lets try and do some word output...
                    ApplicationClass wordApp = new ApplicationClass();



                    // first look for a load file

                    if (File.Exists(opl))
                    {
                        // The load report is read line by line and joined with "\n" into the text
                        // of a new document.
                        StringBuilder reportst = new StringBuilder();

                        // read from file

                        Document temp = wordApp.Documents.Add(ref Nothing, ref Nothing, ref Nothing, ref readOnly);
                        temp.Activate();


                        using (StreamReader sr = File.OpenText(opl))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // if it contains this, yank it out
                                if (line.Contains("\0\0\0"))
                                {
                                    // A line containing three NUL characters is replaced by an
                                    // empty line rather than dropped, so the line count stays the
                                    // same.
                                    line = "";
                                }


                                reportst.Append(line);
                                reportst.Append("\n");
                            }
                            sr.Close();

                        }

                        // Setting Content.Text replaces the whole body of the new, empty document
                        // with the report text.
                        temp.Content.Text = reportst.ToString();



                        // reportPathBuilder still ends in ".txt" here, so this gives the "L.doc" name. The
                        // builder itself is left ending in ".txt" for the summary block below.
                        object nameofthedocload = reportPathBuilder.ToString().Replace(".txt", "L.doc");

                        object start = temp.Content.Start;
                        object end = temp.Content.End;

                        // The range is selected, and the range is then taken again from
                        // ActiveDocument. This relies on temp having been activated above so that
                        // ActiveDocument is temp.
                        temp.Range(ref start, ref end).Select();
                        Microsoft.Office.Interop.Word.Range range;
                        range = wordApp.Application.ActiveDocument.Range(ref start, ref end);
                        range.Select();
                        // The whole document is set to 8-point Courier New, a fixed-width font, so
                        // the report's columns stay aligned.
                        range.Font.Size = 8;
                        range.Font.Name = "Courier New";

                        temp.PageSetup.LeftMargin = leftmargin;
                        temp.PageSetup.RightMargin = rightmargin;

                        // A wordoutput of 2 saves with SaveAs2000 and 1 saves with SaveAs. Any
                        // other value saves nothing, but the document is still closed.
                        // simplepostprocess only calls this method when wordoutput is above zero.
                        if (wordoutput == 2)
                        {
                            // save the copy as version 2000...
                            temp.SaveAs2000(ref nameofthedocload, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }
                        else if (wordoutput == 1)
                        {

                            // save the copy as version 03...
                            temp.SaveAs(ref nameofthedocload, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }

                        // Closing each document before the next one is added keeps at most one
                        // report document open at a time.
                        temp.Close(ref Nothing, ref Nothing, ref Nothing);

                    }

                    // if summary exists
                    if (File.Exists(ops))
                    {
                        // The summary report is converted the same way as the load report. Its
                        // name is taken from the shared reportPathBuilder rather than from a
                        // separate copy.
                        StringBuilder reportst = new StringBuilder();

                        // read from file

                        Document temp = wordApp.Documents.Add(ref Nothing, ref Nothing, ref Nothing, ref readOnly);
                        temp.Activate();


                        using (StreamReader sr = File.OpenText(ops))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // if it contains this, yank it out
                                if (line.Contains("\0\0\0"))
                                {
                                    line = "";
                                }


                                reportst.Append(line);
                                reportst.Append("\n");
                            }
                            sr.Close();

                        }

                        temp.Content.Text = reportst.ToString();



                        // reportPathBuilder still ends in ".txt" here, whether or not the load block ran.
                        reportPathBuilder.Replace(".txt", "S.doc");
                        object nameofthedoc = reportPathBuilder.ToString();

                        object start = temp.Content.Start;
                        object end = temp.Content.End;

                        temp.Range(ref start, ref end).Select();
                        Microsoft.Office.Interop.Word.Range range;
                        range = wordApp.Application.ActiveDocument.Range(ref start, ref end);
                        range.Select();
                        range.Font.Size = 8;
                        range.Font.Name = "Courier New";

                        temp.PageSetup.LeftMargin = leftmargin;
                        temp.PageSetup.RightMargin = rightmargin;

                        if (wordoutput == 2)
                        {
                            // save the copy as version 2000...
                            temp.SaveAs2000(ref nameofthedoc, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }
                        else if (wordoutput == 1)
                        {

                            // save the copy as version 03...
                            temp.SaveAs(ref nameofthedoc, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }

                        temp.Close(ref Nothing, ref Nothing, ref Nothing);

                    }

                    // The plant report is converted the same way, and its .doc name is derived
                    // from whatever the summary block left in reportPathBuilder.
                    if (File.Exists(opp))
                    {
                        StringBuilder reportst = new StringBuilder();

                        // read from file

                        Document temp = wordApp.Documents.Add(ref Nothing, ref Nothing, ref Nothing, ref readOnly);
                        temp.Activate();


                        using (StreamReader sr = File.OpenText(opp))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // if it contains this, yank it out
                                if (line.Contains("\0\0\0"))
                                {
                                    line = "";
                                }


                                reportst.Append(line);
                                reportst.Append("\n");
                            }
                            sr.Close();

                        }

                        temp.Content.Text = reportst.ToString();



                        // This depends on the summary block having left reportPathBuilder ending in "S.doc". If
                        // that file did not exist, the name stays at its earlier value.
                        reportPathBuilder.Replace("S.doc", "P.doc");
                        object nameofthedoc = reportPathBuilder.ToString();

                        object start = temp.Content.Start;
                        object end = temp.Content.End;

                        temp.Range(ref start, ref end).Select();
                        Microsoft.Office.Interop.Word.Range range;
                        range = wordApp.Application.ActiveDocument.Range(ref start, ref end);
                        range.Select();
                        range.Font.Size = 8;
                        range.Font.Name = "Courier New";

                        temp.PageSetup.LeftMargin = leftmargin;
                        temp.PageSetup.RightMargin = rightmargin;

                        if (wordoutput == 2)
                        {
                            // save the copy as version 2000...
                            temp.SaveAs2000(ref nameofthedoc, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }
                        else if (wordoutput == 1)
                        {

                            // save the copy as version 03...
                            temp.SaveAs(ref nameofthedoc, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }

                        temp.Close(ref Nothing, ref Nothing, ref Nothing);

                    }

                    // The plain report is converted last and saved under a name ending in
                    // "SUM.doc". toolStripMenuItem3_Click opens that file.
                    if (File.Exists(opt))
                    {
                        StringBuilder reportst = new StringBuilder();

                        // read from file

                        Document temp = wordApp.Documents.Add(ref Nothing, ref Nothing, ref Nothing, ref readOnly);
                        temp.Activate();


                        using (StreamReader sr = File.OpenText(opt))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // if it contains this, yank it out
                                if (line.Contains("\0\0\0"))
                                {
                                    line = "";
                                }


                                reportst.Append(line);
                                reportst.Append("\n");
                            }
                            sr.Close();

                        }

                        temp.Content.Text = reportst.ToString();



                        // This depends on the previous block having left reportPathBuilder ending in "P.doc".
                        // Otherwise the plain report is saved over whatever name reportPathBuilder holds at this
                        // point.
                        reportPathBuilder.Replace("P.doc", "SUM.doc");
                        object nameofthedoc = reportPathBuilder.ToString();

                        object start = temp.Content.Start;
                        object end = temp.Content.End;

                        temp.Range(ref start, ref end).Select();
                        Microsoft.Office.Interop.Word.Range range;
                        range = wordApp.Application.ActiveDocument.Range(ref start, ref end);
                        range.Select();
                        range.Font.Size = 8;
                        range.Font.Name = "Courier New";


                   

                        // if there are 5 or more plants, then print sideways
                        if (bld.nplants >= 5)
                        {
                            // continue with page settings
                            temp.PageSetup.Orientation = WdOrientation.wdOrientLandscape;

                            // With five or more plants the page is landscape. Exactly five plants
                            // get 80-point top and bottom margins, and six or more get 40-point
                            // margins. Fewer than five plants gives portrait with Word's default
                            // top and bottom margins.
                            if (bld.nplants == 5)
                            {
                                temp.PageSetup.TopMargin = 80.0F;
                                temp.PageSetup.BottomMargin = 80.0F;
                                
                            }
                            else
                            {
                                temp.PageSetup.TopMargin = 40.0F;
                                temp.PageSetup.BottomMargin = 40.0F;
                            }
                        }
                        else
                        {
                            temp.PageSetup.Orientation = WdOrientation.wdOrientPortrait;
                        }
                           


                        temp.PageSetup.LeftMargin = leftmargin;
                        temp.PageSetup.RightMargin = rightmargin;


                        if (wordoutput == 2)
                        {
                            // save the copy as version 2000...
                            temp.SaveAs2000(ref nameofthedoc, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }
                        else if (wordoutput == 1)
                        {

                            // save the copy as version 03...
                            temp.SaveAs(ref nameofthedoc, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                        }

                        temp.Close(ref Nothing, ref Nothing, ref Nothing);

                    }

                    // Word is quit only after all four blocks have run, whether or not each report
                    // existed.
                    wordApp.Application.Quit(ref Nothing, ref Nothing, ref Nothing);

                }


                catch
                {
                    // our word failed, so we should probably be ok and just tell them and not print anything about it...
                    Form142 dispdata = new Form142();

                    // The catch takes every exception from the Word steps and shows this text in a
                    // modal Form142. Afterwards, simplepostprocess continues as usual.
                    dispdata.SetData("Close all word documents associated with this building and try again!");

                    dispdata.Activate();
                    dispdata.Focus();
                    dispdata.ShowDialog();
                }

                
           



        }






        /// <summary>
        /// Each monthly plot handler builds the same path, readwritepath plus the save file name
        /// with ".idf" replaced by "M.PLT", and shows a modal MonthlyDataGraphOutput. Only the
        /// first SetData argument changes from handler to handler.
        /// </summary>
        private void fanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // open up the data
            

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            // For example, "office.idf" in readwritepath gives readwritepath/officeM.PLT. A name
            // without ".idf" is passed through unchanged.
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);
            
            datarp.Replace(".idf", "M.PLT");

            // This handler passes 1. The others pass 2 through 12, along with the plant count and
            // plant names.
            plotview.SetData(1, datarp.ToString(), bld.nplants,bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();


        }

        private void condensingUnitChillerAuxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // open up the data
            

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 2 to the same monthly plot file.
            plotview.SetData(2, datarp.ToString(), bld.nplants,bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();


        }

        private void totalCoolingEnergyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // open up the data
            

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 12.
            plotview.SetData(12, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();

        }

        private void electricHeatToolStripMenuItem_Click(object sender, EventArgs e)
        {
           

           // read the output

           // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp=new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 3.
            plotview.SetData(3, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();




        }

        private void gasHeatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 4.
            plotview.SetData(4, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void boilerElectricToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 5.
            plotview.SetData(5, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();

        }

        private void totalElectricEnergyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 6.
            plotview.SetData(6, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void totalFuelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 7.
            plotview.SetData(7, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();

        }

        private void gasConsumptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 8.
            plotview.SetData(8, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void alternativeFuelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 9.
            plotview.SetData(9, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void totalElectricCostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 10.
            plotview.SetData(10, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void totalEnergyCostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // read the output

            // create graph

            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "M.PLT");

            // This handler passes selector 11.
            plotview.SetData(11, datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void percentUtilizationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The pie plot reads the file with ".idf" replaced by "U.PLT", for example
            // officeU.PLT, and is shown modally.
            PieGraphOutput plotview = new PieGraphOutput();

            StringBuilder datarp = new StringBuilder();
            datarp.Append(readwritepath);
            datarp.Append("/");
            datarp.Append(currentsavefile);

            datarp.Replace(".idf", "U.PLT");

            plotview.SetData(datarp.ToString(), bld.nplants, bld.pnames);
            plotview.Activate();
            plotview.Focus();
            plotview.ShowDialog();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        private void outputTotxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three output-format items act as a group: each handler checks its own item and
            // unchecks the other two.
            outputTotxtToolStripMenuItem.Checked = true;
            outputTodocWord2000ToolStripMenuItem.Checked = false;
            outputTodocWord03AndGreaterToolStripMenuItem.Checked = false;

            // A value of 0 makes simplepostprocess skip the Word conversion, leaving only the text
            // reports.
            wordoutput = 0;
        }

        private void outputTodocWord03AndGreaterToolStripMenuItem_Click(object sender, EventArgs e)
        {

            outputTotxtToolStripMenuItem.Checked = false;
            outputTodocWord2000ToolStripMenuItem.Checked = false;
            outputTodocWord03AndGreaterToolStripMenuItem.Checked = true;

            // A value of 1 makes writeword save each document with SaveAs.
            wordoutput = 1;
        }

        private void outputTodocWord2000ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            outputTotxtToolStripMenuItem.Checked = false;
            outputTodocWord2000ToolStripMenuItem.Checked = true;
            outputTodocWord03AndGreaterToolStripMenuItem.Checked = false;

            // A value of 2 makes writeword save each document with SaveAs2000.
            wordoutput = 2;
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Opens the plain report, preferring the Word file. The path here is joined with a
            // backslash, while writeword joins with "/".
            StringBuilder reportPathBuilder = new StringBuilder();
            reportPathBuilder.Append(readwritepath);
            reportPathBuilder.Append("\\");
            reportPathBuilder.Append(currentsavefile);
            reportPathBuilder.Replace(".idf", "SUM.doc");
            string ops = reportPathBuilder.ToString();
            // This reverses the SUM.doc replacement, so textReportPath is the plain report path.
            reportPathBuilder.Replace("SUM.doc", ".TXT");
            string textReportPath = reportPathBuilder.ToString();

            // The .doc file is opened only if it exists and the last post-processing run produced
            // Word output. Otherwise the ".TXT" path is opened, which matches ".txt" on a
            // case-insensitive file system. If neither file exists, nothing happens.
            if (File.Exists(ops) && wordout)
            {
                // Process.Start on a document path opens it with the application associated with
                // its extension.
                System.Diagnostics.Process.Start(ops);
            }
            else
            {
                if (File.Exists(textReportPath))
                {
                    System.Diagnostics.Process.Start(textReportPath);
                }
            }


        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {

            // Opens the summary report in the same way, choosing between the "S.doc" and "S.TXT"
            // names derived from the save file.
            StringBuilder reportPathBuilder = new StringBuilder();
            reportPathBuilder.Append(readwritepath);
            reportPathBuilder.Append("\\");
            reportPathBuilder.Append(currentsavefile);
            reportPathBuilder.Replace(".idf", "S.doc");
            string ops = reportPathBuilder.ToString();
            reportPathBuilder.Replace("S.doc", "S.TXT");
            string textReportPath = reportPathBuilder.ToString();

            // As with the plain report, the Word file is used only when wordout is true. Otherwise
            // the text summary is opened if it exists.
            if (File.Exists(ops) && wordout)
            {
                System.Diagnostics.Process.Start(ops);
            }
            else
            {
                if (File.Exists(textReportPath))
                {
                    System.Diagnostics.Process.Start(textReportPath);
                }
            }

        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
        }


    }
}
