/*
 * Builds one simulation input per plant, runs each one, and passes the result file names on to
 * post-processing. For each plant, in.idf is written and expanded by an external tool. The output
 * is copied to plantN.idf and then edited as an ArrayList of lines, where fields are found by
 * fixed line offsets from an object header and checked by the label text in their trailing !-
 * comments. The idflocs array carries each plant's edited file into the batch stage, and vfile and
 * vfile6 carry each plant's table and CSV names into post-processing. Because in.idf,
 * expanded.idf, in.epw and RUNEP.BAT have fixed names, plants are handled strictly one after
 * another.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;

   using System.Collections.Generic;
namespace WindowsFormsApplication1
{
    public partial class AAEPForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Runs the whole simulation for every plant in three stages. First each plant's input is
        /// expanded and its HVAC fields are rewritten from the user's system data into plantN.idf.
        /// Next the weather file is staged and RUNEP.BAT is filled in and run once per plant. Last
        /// the result tables are post-processed. The project is saved first so that currentsavefile
        /// names the outputs.
        /// </summary>
        private void runEnergyPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A project that already has a file is saved over; otherwise the user is asked for
            // one. Later steps build output names from currentsavefile.
            if (currentsavefile != null)
                saveover();
            else
                activatesave();
            
                    // Holds one rewritten input path per plant. Its size of 10 caps nplants,
                    // because plant p is stored at index p.
                    string[] idflocs = new string[10];
                    // p indexes ap.plants, idflocs and the N in plantN.idf, so all three refer to
                    // the same plant on a pass. The weather staging after this loop reads
                    // executablename, which is assigned only inside this loop. With nplants equal
                    // to 0, that later step uses whatever value the field held before this method
                    // ran.
                    for (int p = 0; p < ap.nplants; p++)
                    {
                            writeinfile("in.idf",p);
                            // CodeBase is a URI; its local path gives the executable's directory.
                            string filelocx = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                            // executablename is a form field, not a local. Besides serving the
                            // path joins below, it stays set after the loop and is read again when
                            // in.epw is staged. It gets the same value on every pass.
                            executablename = filelocx;
                            // ExpandObjects reads in.idf from the executable's directory and
                            // writes expanded.idf there. That is why writeinfile writes in.idf for
                            // plant p just before this.
                            string expandloc = Path.Combine(executablename, "ExpandObjects.exe");
                            CommandLib.CommandObj objcmd = new CommandLib.CommandObj();
                            // Only FileName is set, so the expander is started with no arguments.
                            // The file it reads is not passed from here. It depends on in.idf
                            // having just been written where the tool looks for it.
                            ProcessStartInfo startinfo = new ProcessStartInfo { FileName = expandloc };
                            // Process.Start runs on the UI thread, and the WaitForExit below
                            // blocks that thread. The form therefore does not repaint or respond
                            // until the expander ends or the timeout passes.
                            Process IDFcmd = Process.Start(startinfo);
                            // Waits at most 15 minutes (15 * 60 * 1000 ms). On timeout the process
                            // is killed and the loop goes on, using whatever expanded.idf is
                            // present.
                            if (IDFcmd.WaitForExit(15 * 60 * 1000))
                            {
                                int exitCode = IDFcmd.ExitCode;
                            }
                            else
                            {
                                // MessageBox.Show is modal, so Kill on the next line runs only
                                // after the user closes the box. Until then the expander process
                                // keeps running.
                                MessageBox.Show("The system timed out waiting for the simulation");
                                IDFcmd.Kill();
                            }
                            // Both paths point into the executable directory. expandidf is the
                            // output the rest of this pass depends on. inputidf is removed once
                            // that output has been found.
                            string expandidf = Path.Combine(executablename, "expanded.idf");
                            string inputidf = Path.Combine(executablename, "in.idf");
                            // Spins for about 5 seconds before the expanded.idf check, so the file
                            // has time to appear after the expander exits.
                            DateTime dt = DateTime.Now;
                            int sec = 0;
                            // Worked example of the cast: 4.9 elapsed seconds truncate to 4 and
                            // the loop spins again, while 5.0 seconds give 5 and end it. Nothing
                            // inside the loop yields, so the CPU stays busy and the window stays
                            // frozen for those seconds.
                            while (sec < 5)
                            {
                                sec = (int)((DateTime.Now.Subtract(dt)).TotalSeconds);
                            }

                            // If no expanded.idf exists, this plant gets no idflocs entry and none
                            // of the rewriting below runs for it.
                            if (File.Exists(expandidf))
                            {
                                // in.idf is removed so the next plant's writeinfile starts from
                                // nothing.
                                File.Delete(inputidf);
                                StringBuilder bld = new StringBuilder();
                                bld.Append("plant");
                                bld.Append(p);
                                bld.Append(".idf");
                                // Example: for p = 2 the copy is named plant2.idf in the
                                // executable directory. Any old copy is deleted first, because
                                // File.Copy does not overwrite.
                                string planti = Path.Combine(executablename, bld.ToString());
                                // The batch stage later reads idflocs[po] with po equal to this p.
                                // This assignment is what ties plant p's edited file to its own
                                // simulation run and output names.
                                idflocs[p] = planti;
                                if (File.Exists(planti))
                                    File.Delete(planti);
                                // All edits are made to this copy. The method does not write
                                // expanded.idf again, so it stays as the expander left it.
                                File.Copy(expandidf, planti);
                                // plantText stays empty until every edit pass for this plant is
                                // done. It is then filled from the final contents of idfLines and
                                // written over planti.
                                StringBuilder plantText = new StringBuilder();
                                // ReadAllLines drops the line endings. They are added back as \r\n
                                // when the lines are written out at the end of this plant's pass.
                                string[] lines = File.ReadAllLines(planti);
                            // The lines go into an ArrayList so that fields can be replaced in
                            // place and new lines inserted while scanning. Every later offset (ss
                            // + n) counts lines from an object's header or key line.
                            ArrayList idfLines = new ArrayList();
                            for (int i = 0; i < lines.Length; i++)
                            {
                                // Inserting at index i while i equals the current Count appends,
                                // so idfLines holds the lines in file order, one entry per line.
                                idfLines.Insert(i, lines[i]);
                            }
                                // Field names and default values for the optional tail of
                                // Coil:Cooling:DX:TwoSpeed. They are matched by position:
                                // nameprebuild[k] is paired with buildcommid[k] and is expected at
                                // line offset 21 + k from the coil header.
                                string[] nameprebuild = new string[10];
                                // buildcommid holds one default value per optional field. It is
                                // written as plain text when the field is missing from a two-speed
                                // coil.
                                string[] buildcommid = new string[10];
                                // Worked offset: nameprebuild[8], the supply tank field, is looked
                                // for at ss + 29, because 21 + 8 is 29. The last entry, index 9,
                                // is looked for at ss + 30, one line before the compressor fields
                                // are considered at ss + 31.
                                nameprebuild[0] = "Condenser Air Inlet Node Name";
                                nameprebuild[1] = "Condenser Type";
                                nameprebuild[2] = "High Speed Evaporative Condenser Effectiveness";
                                nameprebuild[3] = "High Speed Evaporative Condenser Air Flow Rate";
                                nameprebuild[4] = "High Speed Evaporative Condenser Pump Rated Power Consumption";
                                nameprebuild[5] = "Low Speed Evaporative Condenser Effectiveness";
                                nameprebuild[6] = "Low Speed Evaporative Condenser Air Flow Rate";
                                nameprebuild[7] = "Low Speed Evaporative Condenser Pump Rated Power Consumption";
                                nameprebuild[8] = "Supply Water Storage Tank Name";
                                nameprebuild[9] = "Condensate Collection Water Storage Tank Name";

                                // These four field names are appended after the condenser/tank
                                // fields of DX coils. Their values come from each system's
                                // compressor settings.
                                string ctypename = "Compressor Type";
                                // These four labels are shared by the single-speed coil edits for
                                // type 0 systems and the two-speed coil edits for types 3 and 4.
                                // In every case they are queued in the order compressor type,
                                // curve 1, curve 2 and minimum part load ratio.
                                string plfname1 = "PLFFPLR Curve 1 Name";
                                string plfname2 = "PLFFPLR Curve 2 Name";
                                string minplrname = "Minimum Part Load Ratio";

                                // Defaults pair with labels by index. For example, buildcommid[1],
                                // AirCooled, goes with Condenser Type, and buildcommid[2], 0.9,
                                // goes with the high speed effectiveness. Empty entries leave a
                                // node or tank name blank, and autosize entries are written as the
                                // word autosize.
                                buildcommid[0] = "";
                                buildcommid[1] = "AirCooled";
                                buildcommid[2] = "0.9";
                                buildcommid[3] = "autosize";
                                buildcommid[4] = "autosize";
                                buildcommid[5] = "0.9";
                                buildcommid[6] = "autosize";
                                buildcommid[7] = "autosize";
                                buildcommid[8] = "";
                                buildcommid[9] = "";

                                //Check if cooling systems of type dx cooling with condenser included.
                                if (st.nsystems[0] > 0)
                                {
                                    // The loop reads idfLines.Count on every pass, so lines inserted
                                    // at ss + 1 are visited too. The inserted lines use "Water"
                                    // with a capital W, while the match uses lowercase "water".
                                    // Contains is case sensitive, so inserted lines never trigger
                                    // the match again.
                                    for (int ss = 0; ss < idfLines.Count; ss++)
                                    {
                                        // line is read once at the top of each pass. After an
                                        // InsertRange at ss + 1, it still holds the original text
                                        // of the matched line, which the rewrites below split to
                                        // recover the old value.
                                        string line = idfLines[ss].ToString();
                                        string tankCoilTypeLine = "";
                                        // For a SingleSpeed coil, the object type line is taken to
                                        // sit 27 lines above the condensate tank field, and the
                                        // coil name 26 lines above it. Negative indexes are
                                        // avoided by leaving the string empty.
                                        if (ss >= 27) tankCoilTypeLine = idfLines[ss - 27].ToString();
                                        // The version test has no braces, so it governs only the
                                        // one if statement below it. The crankcase block repeats
                                        // the test for itself. With version 7, no single-speed
                                        // coil is changed, but the desuperheater edit further down
                                        // still runs.
                                        if (version != 7)
                                        if (line.Contains("Condensate Collection water Storage Tank Name")&&tankCoilTypeLine.Contains("Coil:Cooling:DX:SingleSpeed"))
                                        {
                                            string coilNameLine = "";
                                            if (ss >= 26) coilNameLine = idfLines[ss - 26].ToString();
                                            // j indexes st.systemnames[0, j], SystemConnect[0, j]
                                            // and st.ts.system1[j] alike. Type 0 systems read
                                            // their data from system1, one number above their
                                            // type.
                                            for (int j = 0; j < st.nsystems[0]; j++)
                                            {
                                                // A coil is changed only when its name contains a
                                                // system name of type 0 and that system is connected
                                                // to plant p. If several names match, each match
                                                // inserts its own set of lines.
                                                if (coilNameLine.Contains(st.systemnames[0, j]) && ap.plants[p].ptos.SystemConnect[0, j])
                                                {
                                                    string etype = "";
                                                    // compressortype 0, 1 and 2 map to the three
                                                    // compressor type keywords. Any other value leaves
                                                    // the field value empty.
                                                    if (st.ts.system1[j].systemunitary.compressortype == 0) etype = "OnOffCompressor";
                                                    else if (st.ts.system1[j].systemunitary.compressortype == 1) etype = "HotGasBypass";
                                                    else if (st.ts.system1[j].systemunitary.compressortype == 2) etype = "VariableCapacity";
                                                    // The curve names are copied through as text.
                                                    // Whatever name the user set, including an empty
                                                    // one, is written into the new fields as is.
                                                    string plfcurve1 = st.ts.system1[j].systemunitary.plfcurve1;
                                                    string plfcurve2 = st.ts.system1[j].systemunitary.plfcurve2;
                                                    // minplr is formatted with double.ToString, which
                                                    // follows the current culture. Most other numbers in
                                                    // this method go through dd.stringoutput instead.
                                                    string minplr = st.ts.system1[j].systemunitary.minplr.ToString();
                                                    // The first argument of buildoutline picks the line
                                                    // form. Mode 1 is used for each field that has
                                                    // another field after it, and mode 2 only for the
                                                    // new last field. This keeps one terminating line
                                                    // per object.
                                                    string compressorTypeLine = buildoutline(1, etype, ctypename);
                                                    string plfCurve1Line = buildoutline(1, plfcurve1, plfname1);
                                                    string plfCurve2Line = buildoutline(1, plfcurve2, plfname2);
                                                    string minPlrLine = buildoutline(2, minplr, minplrname);
                                                    // The Queue serves as the ICollection for
                                                    // InsertRange. Its enumeration order is its enqueue
                                                    // order, so the four lines land in exactly the order
                                                    // they were added.
                                                    Queue insertedLines = new Queue();
                                                    insertedLines.Enqueue(compressorTypeLine);
                                                    insertedLines.Enqueue(plfCurve1Line);
                                                    insertedLines.Enqueue(plfCurve2Line);
                                                    insertedLines.Enqueue(minPlrLine);
                                                    // The four compressor lines go directly after the
                                                    // tank field. The tank line is then rebuilt with
                                                    // mode 1, so it no longer ends the object, and the
                                                    // new minimum part load ratio line (mode 2) takes
                                                    // that role.
                                                    idfLines.InsertRange(ss + 1, insertedLines);
                                                    // tokens[0] is the text before the first comma or
                                                    // semicolon, which is the old tank value. For an
                                                    // indented line whose value is only spaces,
                                                    // RemoveEmptyEntries keeps the spaces and Trim turns
                                                    // them into an empty string. An empty tank field
                                                    // therefore stays empty.
                                                    string[] tokens = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                    string fieldValue = tokens[0].Trim();
                                                    string fieldLine = buildoutline(1, fieldValue, "Condensate Collection water Storage Tank Name");
                                                    // InsertRange at ss + 1 leaves index ss unchanged,
                                                    // so this assignment still replaces the tank field
                                                    // itself and not one of the inserted lines.
                                                    idfLines[ss] = fieldLine;
                                                }
                                            }
                                        }
                                        string crankcaseCoilTypeLine = "";
                                        if (ss >= 25) crankcaseCoilTypeLine = idfLines[ss - 25].ToString();
                                        // This block handles coils whose field list stops before
                                        // the tank fields. When the condensate tank label is found
                                        // two lines below, the coil is left to the tank branch
                                        // above. The tank labels inserted here use a capital W, so
                                        // that branch does not match them later. A coil is
                                        // therefore not edited by both branches.
                                        if (version != 7)
                                            if (line.Contains("Maximum Outdoor Dry-Bulb Temperature for Crankcase Heater Operation")
                                                && crankcaseCoilTypeLine.Contains("Coil:Cooling:DX:SingleSpeed")
                                                && !idfLines[ss + 2].ToString().Contains("Condensate Collection water Storage Tank Name"))
                                            {
                                                string coilNameLine = "";
                                                // The coil name is expected 24 lines above the
                                                // crankcase field. That is the line right after the
                                                // header, which is 25 lines above.
                                                if (ss >= 24) coilNameLine = idfLines[ss - 24].ToString();
                                                for (int j = 0; j < st.nsystems[0]; j++)
                                                {
                                                    if (coilNameLine.Contains(st.systemnames[0, j]) && ap.plants[p].ptos.SystemConnect[0, j])
                                                    {
                                                        string supplytankname = "Supply Water Storage Tank Name";
                                                        string condtankname = "Condensate Collection Water Storage Tank Name";
                                                        // A single space is written for the tank names, so
                                                        // the fields are present but carry no tank.
                                                        string supplytank = " ";
                                                        string condtank = " ";
                                                        string etype = "";
                                                        if (st.ts.system1[j].systemunitary.compressortype == 0) etype = "OnOffCompressor";
                                                        else if (st.ts.system1[j].systemunitary.compressortype == 1) etype = "HotGasBypass";
                                                        else if (st.ts.system1[j].systemunitary.compressortype == 2) etype = "VariableCapacity";
                                                        string plfcurve1 = st.ts.system1[j].systemunitary.plfcurve1;
                                                        string plfcurve2 = st.ts.system1[j].systemunitary.plfcurve2;
                                                        string minplr = st.ts.system1[j].systemunitary.minplr.ToString();
                                                        // Six field lines are built in their final order.
                                                        // All use mode 1 except the minimum part load ratio,
                                                        // which becomes the object's closing line.
                                                        string lsupplytanks = buildoutline(1, supplytank, supplytankname);
                                                        string lcondstanks = buildoutline(1, condtank, condtankname);
                                                        string compressorTypeLine = buildoutline(1, etype, ctypename);
                                                        string plfCurve1Line = buildoutline(1, plfcurve1, plfname1);
                                                        string plfCurve2Line = buildoutline(1, plfcurve2, plfname2);
                                                        string minPlrLine = buildoutline(2, minplr, minplrname);
                                                        Queue insertedLines = new Queue();
                                                        insertedLines.Enqueue(lsupplytanks);
                                                        insertedLines.Enqueue(lcondstanks);
                                                        insertedLines.Enqueue(compressorTypeLine);
                                                        insertedLines.Enqueue(plfCurve1Line);
                                                        insertedLines.Enqueue(plfCurve2Line);
                                                        insertedLines.Enqueue(minPlrLine);
                                                        // Six lines are inserted after the crankcase field:
                                                        // the two tank fields and then the four compressor
                                                        // fields. The crankcase line is rewritten with mode
                                                        // 1 so that the object continues.
                                                        idfLines.InsertRange(ss + 1, insertedLines);
                                                        string[] tokens = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                        string fieldValue = tokens[0].Trim();
                                                        string fieldLine = buildoutline(1, fieldValue, "Maximum Outdoor Dry-Bulb Temperature for Crankcase Heater Operation");
                                                        // Index ss still holds the crankcase field after the
                                                        // insert at ss + 1, so this rewrite hits the right
                                                        // line. The outer loop then walks through the six
                                                        // inserted lines, and none of them satisfies any
                                                        // test in this block.
                                                        idfLines[ss] = fieldLine;
                                                    }
                                                }
                                            }
                                        // For a desuperheater, the name is expected on the next
                                        // line and the recovery efficiency three lines below the
                                        // header.
                                        if (line.Contains("Coil:Heating:Desuperheater"))
                                        {
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[0]; j++)
                                                {
                                                    if (nextLine.Contains(st.systemnames[0, j]) && ap.plants[p].ptos.SystemConnect[0, j])
                                                    {
                                                        string efficiencyLine = "";
                                                        // The bound check guards the read at ss + 3. The
                                                        // label test then confirms that this line is really
                                                        // the efficiency field before it is replaced.
                                                        if (ss + 3 < idfLines.Count)
                                                        {
                                                            efficiencyLine = idfLines[ss + 3].ToString();
                                                            if (efficiencyLine.Contains("Heat Reclaim Recovery Efficiency"))
                                                            {
                                                                string[] tokens = efficiencyLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                string efficiencyText = tokens[0].Trim();
                                                                // doubleoutput turns the old field text into a
                                                                // double, and stringoutput later turns the new
                                                                // number back into text for the rebuilt line.
                                                                EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                                                double efficiency = dd.doubleoutput(efficiencyText);
                                                                double newEfficiency = 0;
                                                                // reheatpercentage 0 halves the current efficiency
                                                                // and 1 keeps it. For example, 0.8 becomes 0.4 or
                                                                // stays 0.8. Any other value gives 0.
                                                                if (st.ts.system1[j].systemunitary.reheatpercentage == 0)
                                                                    newEfficiency = efficiency * 0.50;
                                                                else if (st.ts.system1[j].systemunitary.reheatpercentage == 1)
                                                                    newEfficiency = efficiency;
                                                                string valueText = dd.stringoutput(newEfficiency);
                                                                string fieldLine = buildoutline(1, valueText, "Heat Reclaim Recovery Efficiency");
                                                                // Only the field at ss + 3 changes. The header and
                                                                // name lines are left exactly as read.
                                                                idfLines[ss + 3] = fieldLine;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                // Type 3 systems read their values from st.ts.system4, one number
                                // above the type, in the same way type 0 reads system1.
                                if (st.nsystems[3] > 0)
                                {
                                    // Type 3 systems: VAV fans, hot water pumps, system sizing,
                                    // and two-speed DX coils.
                                    for (int ss = 0; ss < idfLines.Count; ss++)
                                    {
                                        string line = idfLines[ss].ToString();
                                        // Lines containing "!" are reference or comment lines,
                                        // such as a fan named in another object. They are skipped
                                        // so that only the fan object itself is matched.
                                        if (line.Contains("Fan:VariableVolume") && !line.Contains("!"))
                                        {
                                            // A fresh converter is made for each matching header.
                                            // It is used only to format the coefficients written
                                            // in this branch.
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[3]; j++)
                                                {
                                                    // The name on the line after the header must contain
                                                    // the system name, and the system must be connected
                                                    // to plant p. Any other Fan:VariableVolume object is
                                                    // left untouched.
                                                    if (nextLine.Contains(st.systemnames[3, j]) && ap.plants[p].ptos.SystemConnect[3, j])
                                                    {
                                                        // The five fan curve coefficients are expected at
                                                        // lines 9 to 13 after the header. Each one is
                                                        // replaced only if the label matches, so a different
                                                        // field order leaves the object untouched.
                                                        if (ss + 9 < idfLines.Count)
                                                            if (idfLines[ss + 9].ToString().Contains("Fan Coefficient 1"))
                                                            {
                                                                // Worked mapping: fancoefficients[0] goes to ss + 9
                                                                // and fancoefficients[4] to ss + 13, so array index
                                                                // k lands at offset 9 + k. Each rebuilt line gets
                                                                // the standard label, replacing the old comment
                                                                // text.
                                                                string valueText = dd.stringoutput(st.ts.system4[j].systemvav.fancoefficients[0]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 1");
                                                                idfLines[ss + 9] = fieldLine;
                                                            }
                                                        if (ss + 10 < idfLines.Count)
                                                            if (idfLines[ss + 10].ToString().Contains("Fan Coefficient 2"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system4[j].systemvav.fancoefficients[1]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 2");
                                                                idfLines[ss + 10] = fieldLine;
                                                            }
                                                        if (ss + 11 < idfLines.Count)
                                                            if (idfLines[ss + 11].ToString().Contains("Fan Coefficient 3"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system4[j].systemvav.fancoefficients[2]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 3");
                                                                idfLines[ss + 11] = fieldLine;
                                                            }
                                                        if (ss + 12 < idfLines.Count)
                                                            if (idfLines[ss + 12].ToString().Contains("Fan Coefficient 4"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system4[j].systemvav.fancoefficients[3]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 4");
                                                                idfLines[ss + 12] = fieldLine;
                                                            }
                                                        if (ss + 13 < idfLines.Count)
                                                            if (idfLines[ss + 13].ToString().Contains("Fan Coefficient 5"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system4[j].systemvav.fancoefficients[4]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 5");
                                                                idfLines[ss + 13] = fieldLine;
                                                            }
                                                    }

                                                }
                                            }
                                        }
                                        // The pump name line is matched by its words. The pump
                                        // type must be on the line just above it, and the power
                                        // field is taken as five lines below the name. A negative
                                        // power from the user means "keep the file's value".
                                        if (line.Contains("Hot Water") && line.Contains("Supply Pump") && line.Contains("HW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            // Only a pump whose type line is directly above its
                                            // name line is edited. Branch and list lines that
                                            // mention the pump are kept out, both by the Component
                                            // test and by this header check.
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[3]; j++)
                                                    {
                                                        // For pumps, the system name is searched in the pump
                                                        // name line itself. For fans, coils and sizing
                                                        // objects, it is searched on the line after the
                                                        // header.
                                                        if (line.Contains(st.systemnames[3, j]) && ap.plants[p].ptos.SystemConnect[3, j])
                                                            if (st.ts.system4[j].pumppowers.boilerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system4[j].pumppowers.boilerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                // The field at ss + 5 is replaced whole. The old
                                                                // value and comment go, and the line is rebuilt with
                                                                // the label Rated Power Consumption.
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        // The supplyfanmaxflow value used as the "unset" marker is
                                        // -1000 or lower. The sizing object's 18th and 19th lines
                                        // after the header are rewritten to flow-per-system and
                                        // then the fan flow. The 19th line ends with ";", so it
                                        // stays the last field.
                                        if (line.Contains("Sizing:System"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[3]; j++)
                                                {
                                                    // Worked example: with supplyfanmaxflow at 2.5, the
                                                    // line at ss + 18 becomes Flow/System and the line
                                                    // at ss + 19 becomes the formatted 2.5, each keeping
                                                    // its old comment. With the value at -1000, both
                                                    // lines stay as they were.
                                                    if (nextLine.Contains(st.systemnames[3, j]) && ap.plants[p].ptos.SystemConnect[3, j])
                                                        if (st.ts.system4[j].systemvav.supplyfanmaxflow > -1000)
                                                        {
                                                            if (ss + 18 < idfLines.Count)
                                                            {
                                                                // Only the "!-" comment part (index 1) of the old
                                                                // line is kept. The value is replaced.
                                                                string[] tokens = idfLines[ss + 18].ToString().Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                // tokens[1] is the text after the first separator,
                                                                // which is the comment part. The old line must have
                                                                // text after its comma or semicolon for this read to
                                                                // work.
                                                                string fieldComment = tokens[1].Trim();
                                                                StringBuilder sizebld = new StringBuilder();
                                                                sizebld.Append("Flow/System");
                                                                // A comma followed by ten spaces is the spacing used
                                                                // for every field line that this method builds by
                                                                // hand.
                                                                sizebld.Append(",          ");
                                                                sizebld.Append(fieldComment);
                                                                idfLines[ss + 18] = sizebld.ToString();
                                                            }
                                                            if (ss + 19 < idfLines.Count)
                                                            {
                                                                string[] tokens = idfLines[ss + 19].ToString().Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                string fieldComment = tokens[1].Trim();
                                                                double supplyFanMaxFlow = st.ts.system4[j].systemvav.supplyfanmaxflow;
                                                                StringBuilder sizebld = new StringBuilder();
                                                                // The flow is formatted by dd.stringoutput, the same
                                                                // converter used for the fan coefficients in this
                                                                // block.
                                                                sizebld.Append(dd.stringoutput(supplyFanMaxFlow));
                                                                sizebld.Append(";          ");
                                                                sizebld.Append(fieldComment);
                                                                idfLines[ss + 19] = sizebld.ToString();
                                                            }

                                                        }
                                                }
                                            }
                                        }
                                        // Two-speed DX coils are changed only when version is not
                                        // 7. Lines that name the type as a field value ("Cooling
                                        // Coil Object Type") are excluded so that only the coil
                                        // header matches.
                                        if (version != 7)
                                            if (line.Contains("Coil:Cooling:DX:TwoSpeed") && !line.Contains("Cooling Coil Object Type"))
                                            {
                                                // insertedLines gathers missing optional fields and
                                                // the compressor fields. They all go into the list
                                                // in one InsertRange after every check at the old
                                                // offsets has been made.
                                                Queue insertedLines = new Queue();
                                                EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                                string nextLine = "";
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    for (int j = 0; j < st.nsystems[3]; j++)
                                                    {
                                                        if (nextLine.Contains(st.systemnames[3, j]) && ap.plants[p].ptos.SystemConnect[3, j])
                                                        {
                                                            // insertIndex starts at the first optional field (offset 21).
                                                            // It moves forward one line for each optional field
                                                            // that is already present, so inserted lines end up
                                                            // after the existing ones.
                                                            int insertIndex = ss + 21;
                                                            // Capacity and flow are changed only when both were
                                                            // given. -1000 or lower means unset, and cop applies
                                                            // only when it is 0 or above.
                                                            if (st.ts.system4[j].systemvav.coolingcoilcap > -1000 && st.ts.system4[j].systemvav.supplyfanmaxflow > -1000)
                                                            {
                                                                string capacityLine = "";
                                                                // Offset 15 is taken as the low speed capacity
                                                                // field. It is replaced only when its label matches,
                                                                // so an object with a different field order keeps
                                                                // its value.
                                                                if (ss + 15 < idfLines.Count)
                                                                {
                                                                    capacityLine = idfLines[ss + 15].ToString();
                                                                    if (capacityLine.Contains("Rated Low Speed Total Cooling Capacity"))
                                                                    {
                                                                        // tokens[1] keeps the existing comment so the label
                                                                        // survives. The old line must therefore have text
                                                                        // after its separator.
                                                                        string[] tokens = capacityLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                        string fieldComment = tokens[1].Trim();
                                                                        StringBuilder lineBuilder = new StringBuilder();
                                                                        lineBuilder.Append(dd.stringoutput(st.ts.system4[j].systemvav.coolingcoilcap));
                                                                        // The line keeps its own terminator: "," stays ","
                                                                        // and ";" stays ";". This way the object end does
                                                                        // not move.
                                                                        if (capacityLine.Contains(","))
                                                                            lineBuilder.Append(",          ");
                                                                        else if (capacityLine.Contains(";"))
                                                                            lineBuilder.Append(";          ");
                                                                        // The old comment text is written back after the new
                                                                        // value, so a later pass can still find this field
                                                                        // by its label.
                                                                        lineBuilder.Append(fieldComment);
                                                                        idfLines[ss + 15] = lineBuilder.ToString();
                                                                    }
                                                                }
                                                                // COP is written only inside the capacity-and-flow
                                                                // branch. A valid coolingcoilcop alone, with
                                                                // capacity or flow unset, leaves the COP field
                                                                // unchanged.
                                                                if (st.ts.system4[j].systemvav.coolingcoilcop >= 0)
                                                                    if (ss + 17 < idfLines.Count)
                                                                    {
                                                                        string copLine = idfLines[ss + 17].ToString();
                                                                        if (copLine.Contains("Rated Low Speed COP"))
                                                                        {
                                                                            string[] tokens = copLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(dd.stringoutput(st.ts.system4[j].systemvav.coolingcoilcop));
                                                                            if (copLine.Contains(","))
                                                                                lineBuilder.Append(",          ");
                                                                            else if (copLine.Contains(";"))
                                                                                lineBuilder.Append(";          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + 17] = lineBuilder.ToString();
                                                                        }
                                                                    }
                                                                string airFlowLine = "";
                                                                if (ss + 18 < idfLines.Count)
                                                                {
                                                                    airFlowLine = idfLines[ss + 18].ToString();
                                                                    // The low speed air flow gets supplyfanmaxflow, the
                                                                    // same value that the Sizing:System edit above
                                                                    // writes for type 3 systems.
                                                                    if (airFlowLine.Contains("Rated Low Speed Air Flow Rate"))
                                                                    {
                                                                        string[] tokens = airFlowLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                        string fieldComment = tokens[1].Trim();
                                                                        StringBuilder lineBuilder = new StringBuilder();
                                                                        lineBuilder.Append(dd.stringoutput(st.ts.system4[j].systemvav.supplyfanmaxflow));
                                                                        if (airFlowLine.Contains(","))
                                                                            lineBuilder.Append(",          ");
                                                                        else if (airFlowLine.Contains(";"))
                                                                            lineBuilder.Append(";          ");
                                                                        lineBuilder.Append(fieldComment);
                                                                        idfLines[ss + 18] = lineBuilder.ToString();
                                                                    }

                                                                }
                                                                string lowSpeedCapacityCurveLine = "";
                                                                string lowSpeedEirCurveLine = "";
                                                                string eirCurveName = "";
                                                                string highSpeedCapacityCurveLine = "";
                                                                string highSpeedEirCurveLine = "";
                                                                // The high-speed temperature curve names at offsets
                                                                // 9 and 11 are copied into the low-speed curve
                                                                // fields at 19 and 20. Both names must be found, or
                                                                // neither is copied.
                                                                highSpeedCapacityCurveLine = idfLines[ss + 9].ToString();

                                                                highSpeedEirCurveLine = idfLines[ss + 11].ToString();
                                                                string capacityCurveName = "";
                                                                // tokens[0] is the curve name from the high speed
                                                                // field. The label check keeps a different field at
                                                                // offset 9 from being taken as a curve name.
                                                                if (highSpeedCapacityCurveLine.Contains("Total Cooling Capacity Function of Temperature Curve Name"))
                                                                {

                                                                    string[] tokens = highSpeedCapacityCurveLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                    string curveName = tokens[0].Trim();
                                                                    string fieldComment = tokens[1].Trim();
                                                                    capacityCurveName = curveName;
                                                                }
                                                                if (highSpeedEirCurveLine.Contains("Energy Input Ratio Function of Temperature Curve Name"))
                                                                {

                                                                    string[] tokens = highSpeedEirCurveLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                    string curveName = tokens[0].Trim();
                                                                    string fieldComment = tokens[1].Trim();
                                                                    eirCurveName = curveName;
                                                                }
                                                                // Worked example: if offset 9 names CapCurveA and
                                                                // offset 11 names EirCurveB, offsets 19 and 20
                                                                // receive CapCurveA and EirCurveB. Each keeps its
                                                                // own comma or semicolon and its old comment.
                                                                if (capacityCurveName != "" && eirCurveName != "")
                                                                {
                                                                    if (ss + 19 < idfLines.Count)
                                                                    {
                                                                        lowSpeedCapacityCurveLine = idfLines[ss + 19].ToString();
                                                                        if (lowSpeedCapacityCurveLine.Contains("Low Speed Total Cooling Capacity Function of Temperature Curve Name"))
                                                                        {
                                                                            string[] tokens = lowSpeedCapacityCurveLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(capacityCurveName);
                                                                            // The terminator test runs in the same order as on
                                                                            // the capacity line. A line holding both a comma and
                                                                            // a semicolon is treated as ending in a comma.
                                                                            if (lowSpeedCapacityCurveLine.Contains(","))
                                                                                lineBuilder.Append(",          ");
                                                                            else if (lowSpeedCapacityCurveLine.Contains(";"))
                                                                                lineBuilder.Append(";          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + 19] = lineBuilder.ToString();
                                                                        }

                                                                    }
                                                                    if (ss + 20 < idfLines.Count)
                                                                    {
                                                                        lowSpeedEirCurveLine = idfLines[ss + 20].ToString();
                                                                        if (lowSpeedEirCurveLine.Contains("Low Speed Energy Input Ratio Function of Temperature Curve Name"))
                                                                        {
                                                                            string[] tokens = lowSpeedEirCurveLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(eirCurveName);
                                                                            if (lowSpeedEirCurveLine.Contains(","))
                                                                                lineBuilder.Append(",          ");
                                                                            else if (lowSpeedEirCurveLine.Contains(";"))
                                                                                lineBuilder.Append(";          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + 20] = lineBuilder.ToString();

                                                                        }

                                                                    }
                                                                }
                                                            }
                                                            // Walks offsets 21 to 30 against nameprebuild. A
                                                            // field already present ending in ";" on the line
                                                            // before is changed to end in ",", because more
                                                            // fields follow. A missing field is queued with its
                                                            // default from buildcommid.
                                                            for (int i = 21; i < 31; i++)
                                                            {
                                                                // Worked example: if all ten optional fields are
                                                                // present, insertIndex climbs from ss + 21 to ss +
                                                                // 31, nothing is queued here, and only the four
                                                                // compressor lines go in after the last optional
                                                                // field. If offsets 21 and 22 match but 23 does not,
                                                                // insertIndex is ss + 23 at that point, and the 0.9
                                                                // default for nameprebuild[2] is queued first.
                                                                if (ss + i < idfLines.Count)
                                                                    if (idfLines[ss + i].ToString().Contains(nameprebuild[i - 21]))
                                                                    {
                                                                        insertIndex += 1;
                                                                        string previousLine = idfLines[ss + i - 1].ToString();
                                                                        if (previousLine.Contains(";"))
                                                                        {
                                                                            string[] tokens = previousLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldValue = tokens[0].Trim();
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(fieldValue);
                                                                            lineBuilder.Append(",          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + i - 1] = lineBuilder.ToString();
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        //insert here
                                                                        string previousLine = idfLines[ss + i - 1].ToString();
                                                                        if (previousLine.Contains(";"))
                                                                        {
                                                                            string[] tokens = previousLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldValue = tokens[0].Trim();
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(fieldValue);
                                                                            lineBuilder.Append(",          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + i - 1] = lineBuilder.ToString();
                                                                        }
                                                                        string buildout = "";
                                                                        // Each default is built with mode 1 from its paired
                                                                        // value and label. Only the minimum part load ratio
                                                                        // line further down is built with mode 2.
                                                                        buildout = buildoutline(1, buildcommid[i - 21], nameprebuild[i - 21]);
                                                                        insertedLines.Enqueue(buildout);
                                                                    }

                                                            }
                                                            string ctype = "";
                                                            string prevplr1 = "";
                                                            string prevplr2 = "";
                                                            string minplr = "";
                                                            // The compressor fields are added only when the list
                                                            // reaches past offset 31 from the header. The last
                                                            // field uses mode 2, so it ends the object.
                                                            if (ss + 31 < idfLines.Count)
                                                            {
                                                                // Compressor data here comes from systemvav, while
                                                                // type 0 systems read it from systemunitary. The
                                                                // mapping from 0, 1 and 2 to the three keywords is
                                                                // the same in both.
                                                                if (st.ts.system4[j].systemvav.compressortype == 0) ctype = "OnOffCompressor";
                                                                else if (st.ts.system4[j].systemvav.compressortype == 1) ctype = "HotGasBypass";
                                                                else if (st.ts.system4[j].systemvav.compressortype == 2) ctype = "VariableCapacity";
                                                                prevplr1 = st.ts.system4[j].systemvav.plfcurve1;
                                                                prevplr2 = st.ts.system4[j].systemvav.plfcurve2;
                                                                minplr = st.ts.system4[j].systemvav.minplr.ToString();
                                                                string compressorTypeLine = buildoutline(1, ctype, ctypename);
                                                                string plfCurve1Line = buildoutline(1, prevplr1, plfname1);
                                                                string plfCurve2Line = buildoutline(1, prevplr2, plfname2);
                                                                string minPlrLine = buildoutline(2, minplr, minplrname);
                                                                insertedLines.Enqueue(compressorTypeLine);
                                                                insertedLines.Enqueue(plfCurve1Line);
                                                                insertedLines.Enqueue(plfCurve2Line);
                                                                insertedLines.Enqueue(minPlrLine);
                                                            }
                                                            // All queued lines are inserted in one step at insertIndex.
                                                            // Because of this, the offsets checked earlier in
                                                            // this pass still refer to the old positions.
                                                            idfLines.InsertRange(insertIndex, insertedLines);
                                                        }

                                                }
                                            }
                                        }

                                    }
                                }
                                // Type 4 systems get the same fan, hot water pump and two-speed
                                // coil edits as type 3, but with no version check on the coil.
                                if (st.nsystems[4] > 0)
                                {
                                    // Type 4 systems read their data from st.ts.system5 and are
                                    // tested against SystemConnect[4, j]. This pass starts after
                                    // the type 3 pass ends, so a fan matched by both a type 3 and
                                    // a type 4 name ends up with the type 4 coefficients.
                                    for (int ss = 0; ss < idfLines.Count; ss++)
                                    {
                                        string line = idfLines[ss].ToString();
                                        if (line.Contains("Fan:VariableVolume") && !line.Contains("!"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[4]; j++)
                                                {
                                                    if (nextLine.Contains(st.systemnames[4, j]) && ap.plants[p].ptos.SystemConnect[4, j])
                                                    {
                                                        // Same offsets 9 to 13 and the same label checks as
                                                        // for type 3 fans. Only the source array changes, to
                                                        // system5[j].systemvav.fancoefficients.
                                                        if (ss + 9 < idfLines.Count)
                                                            if (idfLines[ss + 9].ToString().Contains("Fan Coefficient 1"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system5[j].systemvav.fancoefficients[0]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 1");
                                                                idfLines[ss + 9] = fieldLine;
                                                            }
                                                        if (ss + 10 < idfLines.Count)
                                                            if (idfLines[ss + 10].ToString().Contains("Fan Coefficient 2"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system5[j].systemvav.fancoefficients[1]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 2");
                                                                idfLines[ss + 10] = fieldLine;
                                                            }
                                                        if (ss + 11 < idfLines.Count)
                                                            if (idfLines[ss + 11].ToString().Contains("Fan Coefficient 3"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system5[j].systemvav.fancoefficients[2]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 3");
                                                                idfLines[ss + 11] = fieldLine;
                                                            }
                                                        if (ss + 12 < idfLines.Count)
                                                            if (idfLines[ss + 12].ToString().Contains("Fan Coefficient 4"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system5[j].systemvav.fancoefficients[3]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 4");
                                                                idfLines[ss + 12] = fieldLine;
                                                            }
                                                        if (ss + 13 < idfLines.Count)
                                                            if (idfLines[ss + 13].ToString().Contains("Fan Coefficient 5"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system5[j].systemvav.fancoefficients[4]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 5");
                                                                idfLines[ss + 13] = fieldLine;
                                                            }
                                                    }

                                                }
                                            }
                                        }
                                        if (line.Contains("Hot Water") && line.Contains("Supply Pump") && line.Contains("HW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[4]; j++)
                                                    {
                                                        // For type 4, the hot water pump power comes from
                                                        // system5's boilerpumppower. As for type 3, a
                                                        // negative value leaves the file's power in place.
                                                        if (line.Contains(st.systemnames[4, j]) && ap.plants[p].ptos.SystemConnect[4, j])
                                                            if (st.ts.system5[j].pumppowers.boilerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system5[j].pumppowers.boilerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                            // Unlike the type 3 coil branch, this one does not
                                            // touch capacity, COP, air flow or the low speed
                                            // curves. It only completes the optional fields and
                                            // appends the compressor fields.
                                            if (line.Contains("Coil:Cooling:DX:TwoSpeed") && !line.Contains("Cooling Coil Object Type"))
                                            {
                                                Queue insertedLines = new Queue();
                                                EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                                string nextLine = "";
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    for (int j = 0; j < st.nsystems[4]; j++)
                                                    {
                                                        if (nextLine.Contains(st.systemnames[4, j]) && ap.plants[p].ptos.SystemConnect[4, j])
                                                        {
                                                            // insertIndex starts at the first optional field and
                                                            // moves past each one found. The queued lines
                                                            // therefore go in after the existing optional
                                                            // fields, as in the type 3 branch.
                                                            int insertIndex = ss + 21;
                                                            for (int i = 21; i < 31; i++)
                                                            {
                                                                if (ss + i < idfLines.Count)
                                                                    if (idfLines[ss + i].ToString().Contains(nameprebuild[i - 21]))
                                                                    {
                                                                        insertIndex += 1;
                                                                        string previousLine = idfLines[ss + i - 1].ToString();
                                                                        if (previousLine.Contains(";"))
                                                                        {
                                                                            string[] tokens = previousLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldValue = tokens[0].Trim();
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(fieldValue);
                                                                            lineBuilder.Append(",          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + i - 1] = lineBuilder.ToString();
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        //insert here
                                                                        string previousLine = idfLines[ss + i - 1].ToString();
                                                                        if (previousLine.Contains(";"))
                                                                        {
                                                                            string[] tokens = previousLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                                            string fieldValue = tokens[0].Trim();
                                                                            string fieldComment = tokens[1].Trim();
                                                                            StringBuilder lineBuilder = new StringBuilder();
                                                                            lineBuilder.Append(fieldValue);
                                                                            lineBuilder.Append(",          ");
                                                                            lineBuilder.Append(fieldComment);
                                                                            idfLines[ss + i - 1] = lineBuilder.ToString();
                                                                        }
                                                                        string buildout = "";
                                                                        buildout = buildoutline(1, buildcommid[i - 21], nameprebuild[i - 21]);
                                                                        insertedLines.Enqueue(buildout);
                                                                    }

                                                            }
                                                            string ctype = "";
                                                            string prevplr1 = "";
                                                            string prevplr2 = "";
                                                            string minplr = "";
                                                            if (ss + 31 < idfLines.Count)
                                                            {
                                                                // Compressor keywords, curve names and minplr for
                                                                // type 4 come from system5's systemvav. Unknown
                                                                // compressortype values leave the keyword empty.
                                                                if (st.ts.system5[j].systemvav.compressortype == 0) ctype = "OnOffCompressor";
                                                                else if (st.ts.system5[j].systemvav.compressortype == 1) ctype = "HotGasBypass";
                                                                else if (st.ts.system5[j].systemvav.compressortype == 2) ctype = "VariableCapacity";
                                                                prevplr1 = st.ts.system5[j].systemvav.plfcurve1;
                                                                prevplr2 = st.ts.system5[j].systemvav.plfcurve2;
                                                                minplr = st.ts.system5[j].systemvav.minplr.ToString();
                                                                string compressorTypeLine = buildoutline(1, ctype, ctypename);
                                                                string plfCurve1Line = buildoutline(1, prevplr1, plfname1);
                                                                string plfCurve2Line = buildoutline(1, prevplr2, plfname2);
                                                                string minPlrLine = buildoutline(2, minplr, minplrname);
                                                                insertedLines.Enqueue(compressorTypeLine);
                                                                insertedLines.Enqueue(plfCurve1Line);
                                                                insertedLines.Enqueue(plfCurve2Line);
                                                                insertedLines.Enqueue(minPlrLine);
                                                            }
                                                            // After this insert, the outer loop walks through
                                                            // the new lines. None of them holds a fan, pump or
                                                            // coil header, so they are only read past.
                                                            idfLines.InsertRange(insertIndex, insertedLines);
                                                        }

                                                    }
                                                }
                                            }
                                    }
                                }
                                // Type 5 systems: fans, chilled water, condenser water and hot
                                // water pumps, cooling towers, and replacement of
                                // Chiller:Electric:EIR by Chiller:Electric.
                                if (st.nsystems[5] > 0)
                                {
                                    // Type 5 systems read from st.ts.system6. The fan, pump, tower
                                    // and chiller tests below are separate ifs, so one line can be
                                    // handled by more than one of them.
                                    for (int ss = 0; ss < idfLines.Count; ss++)
                                    {
                                        string line = idfLines[ss].ToString();
                                        if (line.Contains("Fan:VariableVolume") && !line.Contains("!"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[5]; j++)
                                                {
                                                    if (nextLine.Contains(st.systemnames[5, j]) && ap.plants[p].ptos.SystemConnect[5, j])
                                                    {
                                                        // Same five fan coefficient offsets as the type 3
                                                        // and type 4 passes, with values taken from
                                                        // system6[j].systemvav.
                                                        if (ss + 9 < idfLines.Count)
                                                            if (idfLines[ss + 9].ToString().Contains("Fan Coefficient 1"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].systemvav.fancoefficients[0]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 1");
                                                                idfLines[ss + 9] = fieldLine;
                                                            }
                                                        if (ss + 10 < idfLines.Count)
                                                            if (idfLines[ss + 10].ToString().Contains("Fan Coefficient 2"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].systemvav.fancoefficients[1]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 2");
                                                                idfLines[ss + 10] = fieldLine;
                                                            }
                                                        if (ss + 11 < idfLines.Count)
                                                            if (idfLines[ss + 11].ToString().Contains("Fan Coefficient 3"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].systemvav.fancoefficients[2]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 3");
                                                                idfLines[ss + 11] = fieldLine;
                                                            }
                                                        if (ss + 12 < idfLines.Count)
                                                            if (idfLines[ss + 12].ToString().Contains("Fan Coefficient 4"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].systemvav.fancoefficients[3]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 4");
                                                                idfLines[ss + 12] = fieldLine;
                                                            }
                                                        if (ss + 13 < idfLines.Count)
                                                            if (idfLines[ss + 13].ToString().Contains("Fan Coefficient 5"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].systemvav.fancoefficients[4]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 5");
                                                                idfLines[ss + 13] = fieldLine;
                                                            }
                                                    }

                                                }
                                            }
                                        }
                                        // ChW and CndW tell the chilled water and condenser water
                                        // pumps apart, since both names contain "Chilled Water"
                                        // and "Supply Pump".
                                        if (line.Contains("Chilled Water") && line.Contains("Supply Pump") && line.Contains("ChW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[5]; j++)
                                                    {
                                                        // The chilled water pump gets chillerpumppower, the
                                                        // condenser pump below gets towerpumppower, and the
                                                        // hot water pump gets boilerpumppower. In all three
                                                        // cases, a negative value keeps the file's power.
                                                        if (line.Contains(st.systemnames[5, j]) && ap.plants[p].ptos.SystemConnect[5, j])
                                                            if (st.ts.system6[j].pumppowers.chillerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].pumppowers.chillerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        if (line.Contains("Chilled Water") && line.Contains("Supply Pump") && line.Contains("CndW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[5]; j++)
                                                    {
                                                        // The condenser water pump is matched by CndW in its
                                                        // name line. Its power comes from towerpumppower and
                                                        // is written to the fifth line below the name.
                                                        if (line.Contains(st.systemnames[5, j]) && ap.plants[p].ptos.SystemConnect[5, j])
                                                            if (st.ts.system6[j].pumppowers.towerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].pumppowers.towerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        if (line.Contains("Hot Water") && line.Contains("Supply Pump") && line.Contains("HW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[5]; j++)
                                                    {
                                                        // The hot water pump edit for type 5 uses the same
                                                        // pattern and offsets as for types 3 and 4, reading
                                                        // system6's boilerpumppower.
                                                        if (line.Contains(st.systemnames[5, j]) && ap.plants[p].ptos.SystemConnect[5, j])
                                                            if (st.ts.system6[j].pumppowers.boilerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].pumppowers.boilerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        // Lines naming the tower as a branch component or plant
                                        // equipment are excluded. The fan power field is taken as
                                        // six lines below the header.
                                        if (line.Contains("CoolingTower:SingleSpeed") || line.Contains("CoolingTower:TwoSpeed"))
                                        {
                                            if (!line.Contains("Component") && !line.Contains("Plant Equip"))
                                            {
                                                EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                                string nextLine = "";
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    for (int j = 0; j < st.nsystems[5]; j++)
                                                    {
                                                        // The tower name is searched on the line after the
                                                        // header, and the system must be connected to plant
                                                        // p.
                                                        if (nextLine.Contains(st.systemnames[5, j]) && ap.plants[p].ptos.SystemConnect[5, j])
                                                            if (st.ts.system6[j].pumppowers.towerfanpower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system6[j].pumppowers.towerfanpower);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Power at Design Air Flow Rate");
                                                                // Offset 6 is written without a label check, unlike
                                                                // the fan coefficients. The tower object must
                                                                // therefore have its fan power field exactly six
                                                                // lines below the header.
                                                                idfLines[ss + 6] = fieldLine;
                                                            }
                                                    }
                                                }
                                            }
                                        }
                                        // Only the EIR chiller object itself matches. Its header
                                        // and the next 27 lines are commented out with "!-" after
                                        // their values are read. A 32-line Chiller:Electric object
                                        // built from those values plus the user's chiller data is
                                        // then inserted right after, at ss + 28.
                                        if (line.Contains("Chiller:Electric:EIR") && !line.Contains("Object Type")
                                            && !line.Contains("Plant Equip"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[5]; j++)
                                                {
                                                    // The replacement is done for each connected type 5
                                                    // system whose name appears on the line after the
                                                    // EIR header.
                                                    if (nextLine.Contains(st.systemnames[5, j]) && ap.plants[p].ptos.SystemConnect[5, j])
                                                    {
                                                        // readin is given one raw line, and its result is
                                                        // stored as that line's entry in vread. vread[i]
                                                        // comes from the line at ss + i + 1, so vread[0] is
                                                        // from the name line and vread[26] from ss + 27.
                                                        EnergyPlusLibrary.readext reader = new EnergyPlusLibrary.readext();
                                                        string[] vread = new string[27];
                                                        new EnergyPlusLibrary.EPchillerelectricEIR();
                                                        EnergyPlusLibrary.EPelectricchiller chiller = new EnergyPlusLibrary.EPelectricchiller();
                                                        // Each line is passed to readin before its !- prefix
                                                        // is added, and the header is prefixed only after
                                                        // the loop. readin therefore never sees the comment
                                                        // marker.
                                                        for (int i = 0; i < 27; i++)
                                                        {
                                                            vread[i] = reader.readin(idfLines[ss + i + 1].ToString());
                                                            StringBuilder lineBuilder = new StringBuilder();
                                                            lineBuilder.Append("!-");
                                                            lineBuilder.Append(idfLines[ss + i + 1].ToString());
                                                            idfLines[ss + i + 1] = lineBuilder.ToString();
                                                        }
                                                        // With the header and all 27 following lines
                                                        // prefixed by !-, the whole EIR object becomes
                                                        // comment text in the written file.
                                                        idfLines[ss] = "!-" + idfLines[ss].ToString();
                                                        // bpass follows the Chiller:Electric field order.
                                                        // Design temperatures and the three 3-coefficient
                                                        // curves come from the user. The rest are reused
                                                        // from the EIR fields read into vread.
                                                        string[] bpass = new string[32];
                                                        // bpass holds 32 entries: the object type line, the
                                                        // name line and then 30 field values. Each value
                                                        // comes either from vread or from the user's
                                                        // electricchiller settings.
                                                        bpass[0] = "Chiller:Electric,";
                                                        bpass[1] = nextLine;
                                                        // Worked mapping: bpass[2] = vread[18] takes the
                                                        // value read from line ss + 19, and bpass[3] =
                                                        // vread[1] takes the one from ss + 2. Adding one to
                                                        // the vread index gives the offset from the old
                                                        // header.
                                                        bpass[2] = vread[18];
                                                        bpass[3] = vread[1];
                                                        bpass[4] = vread[2];
                                                        bpass[5] = vread[14];
                                                        bpass[6] = vread[15];
                                                        bpass[7] = vread[16];
                                                        bpass[8] = vread[17];
                                                        bpass[9] = vread[10];
                                                        bpass[10] = vread[11];
                                                        bpass[11] = vread[12];
                                                        // designcondenserinlettemp, temprisecoeff and
                                                        // designchilledwateroutlettemp fill bpass[12] to
                                                        // bpass[14], each formatted by stringoutput.
                                                        bpass[12] = dd.stringoutput(st.ts.system6[j].electricchiller.designcondenserinlettemp);
                                                        bpass[13] = dd.stringoutput(st.ts.system6[j].electricchiller.temprisecoeff);
                                                        bpass[14] = dd.stringoutput(st.ts.system6[j].electricchiller.designchilledwateroutlettemp);
                                                        bpass[15] = vread[5];
                                                        bpass[16] = vread[6];
                                                        // Each of the three curves adds its coefficients in
                                                        // index order 0 to 2. capratiocurvecoeffs fills
                                                        // bpass[17] to [19], powerratiocurvecoeffs fills
                                                        // [20] to [22], and flratiocurvecoeffs fills [23] to
                                                        // [25].
                                                        bpass[17] = dd.stringoutput(st.ts.system6[j].electricchiller.capratiocurvecoeffs[0]);
                                                        bpass[18] = dd.stringoutput(st.ts.system6[j].electricchiller.capratiocurvecoeffs[1]);
                                                        bpass[19] = dd.stringoutput(st.ts.system6[j].electricchiller.capratiocurvecoeffs[2]);
                                                        bpass[20] = dd.stringoutput(st.ts.system6[j].electricchiller.powerratiocurvecoeffs[0]);
                                                        bpass[21] = dd.stringoutput(st.ts.system6[j].electricchiller.powerratiocurvecoeffs[1]);
                                                        bpass[22] = dd.stringoutput(st.ts.system6[j].electricchiller.powerratiocurvecoeffs[2]);
                                                        bpass[23] = dd.stringoutput(st.ts.system6[j].electricchiller.flratiocurvecoeffs[0]);
                                                        bpass[24] = dd.stringoutput(st.ts.system6[j].electricchiller.flratiocurvecoeffs[1]);
                                                        bpass[25] = dd.stringoutput(st.ts.system6[j].electricchiller.flratiocurvecoeffs[2]);
                                                        // The last six entries, bpass[26] to bpass[31],
                                                        // reuse vread[21] to vread[26] in order. These are
                                                        // the values from ss + 22 to ss + 27.
                                                        bpass[26] = vread[21];
                                                        bpass[27] = vread[22];
                                                        bpass[28] = vread[23];
                                                        bpass[29] = vread[24];
                                                        bpass[30] = vread[25];
                                                        bpass[31] = vread[26];
                                                        // setoutput2 receives the 32 values, and its result
                                                        // is indexed 0 to 31 below. It must therefore return
                                                        // at least 32 lines.
                                                        string[] bpass2 = chiller.setoutput2(bpass);

                                                        // The name is set again after setoutput2, so the new
                                                        // object keeps the EIR chiller's name. Branches and
                                                        // equipment lists can then still find it.
                                                        bpass2[1] = nextLine;
                                                        Queue qq = new Queue();
                                                        for (int x = 0; x < 32; x++)
                                                        {
                                                            qq.Enqueue(bpass2[x]);
                                                        }
                                                        // The inserted lines start with "Chiller:Electric"
                                                        // and not ":EIR", so this loop does not match them
                                                        // again.
                                                        idfLines.InsertRange(ss + 28, qq);
                                                    }

                                                }
                                            }
                                        }
                                        // A branch line that names the chiller type is changed to
                                        // Chiller:Electric, so it points to the replacement
                                        // object. The line three above must be the Branch header,
                                        // and the next line must carry the system name.
                                        if (line.Contains("Chiller:Electric:EIR") && line.Contains("Object Type"))
                                        {
                                            string nextLine = "";
                                            // Both bounds are checked before reading ss - 3 and ss
                                            // + 1, so type lines near either end of the file are
                                            // skipped.
                                            if (ss - 3 >= 0)
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    string headerLine = idfLines[ss - 3].ToString();
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    // Example: with the type line at 210, the Branch
                                                    // header must be at 207 and the component name at
                                                    // 211. That name must contain a type 5 system name.
                                                    if (headerLine.Contains("Branch"))
                                                        for (int j = 0; j < st.nsystems[5]; j++)
                                                        {
                                                            if (nextLine.Contains(st.systemnames[5, j]))
                                                            {
                                                                StringBuilder lineBuilder = new StringBuilder();
                                                                 lineBuilder.Append("Chiller:Electric,");
                                                                 lineBuilder.Append("                                    !- Component 1 Object Type");
                                                                // The new line is fixed text, so the old indentation
                                                                // and comment are replaced. The comma keeps the
                                                                // following component name inside the same Branch
                                                                // object.
                                                                idfLines[ss] = lineBuilder.ToString();
                                                            }
                                                        }
                                                }
                                        }
                                        // The same rename applies in a PlantEquipmentList, where
                                        // the list header sits two lines above.
                                        if (line.Contains("Chiller:Electric:EIR") && line.Contains("Plant Equip"))
                                        {
                                            string nextLine = "";
                                            if (ss - 2 >= 0)
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    string headerLine = idfLines[ss - 2].ToString();
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    // Example: with the equipment type line at 310, the
                                                    // PlantEquipmentList header must be at 308 and the
                                                    // equipment name at 311.
                                                    if (headerLine.Contains("PlantEquipmentList"))
                                                        for (int j = 0; j < st.nsystems[5]; j++)
                                                        {
                                                            if (nextLine.Contains(st.systemnames[5, j]))
                                                            {
                                                                StringBuilder lineBuilder = new StringBuilder();
                                                                lineBuilder.Append("Chiller:Electric,");
                                                                lineBuilder.Append("                                    !- KEY--Plant Equip");
                                                                idfLines[ss] = lineBuilder.ToString();
                                                            }
                                                        }
                                                }
                                        }


                                    }

                                }
                                // Type 6 systems get the same edits as type 5, reading system7
                                // data.
                                if (st.nsystems[6] > 0)
                                {
                                    // This pass starts only after the type 5 pass has finished.
                                    // The lines it scans already include any Chiller:Electric
                                    // objects inserted there, and a field matched by both passes
                                    // keeps the type 6 value.
                                    for (int ss = 0; ss < idfLines.Count; ss++)
                                    {
                                        string line = idfLines[ss].ToString();
                                        if (line.Contains("Fan:VariableVolume") && !line.Contains("!"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[6]; j++)
                                                {
                                                    if (nextLine.Contains(st.systemnames[6, j]) && ap.plants[p].ptos.SystemConnect[6, j])
                                                    {
                                                        // Fan coefficients for type 6 come from
                                                        // system7[j].systemvav and go to the same offsets 9
                                                        // to 13.
                                                        if (ss + 9 < idfLines.Count)
                                                            if (idfLines[ss + 9].ToString().Contains("Fan Coefficient 1"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].systemvav.fancoefficients[0]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 1");
                                                                idfLines[ss + 9] = fieldLine;
                                                            }
                                                        if (ss + 10 < idfLines.Count)
                                                            if (idfLines[ss + 10].ToString().Contains("Fan Coefficient 2"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].systemvav.fancoefficients[1]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 2");
                                                                idfLines[ss + 10] = fieldLine;
                                                            }
                                                        if (ss + 11 < idfLines.Count)
                                                            if (idfLines[ss + 11].ToString().Contains("Fan Coefficient 3"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].systemvav.fancoefficients[2]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 3");
                                                                idfLines[ss + 11] = fieldLine;
                                                            }
                                                        if (ss + 12 < idfLines.Count)
                                                            if (idfLines[ss + 12].ToString().Contains("Fan Coefficient 4"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].systemvav.fancoefficients[3]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 4");
                                                                idfLines[ss + 12] = fieldLine;
                                                            }
                                                        if (ss + 13 < idfLines.Count)
                                                            if (idfLines[ss + 13].ToString().Contains("Fan Coefficient 5"))
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].systemvav.fancoefficients[4]);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Coefficient 5");
                                                                idfLines[ss + 13] = fieldLine;
                                                            }
                                                    }

                                                }
                                            }
                                        }
                                        if (line.Contains("Chilled Water") && line.Contains("Supply Pump") && line.Contains("ChW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[6]; j++)
                                                    {
                                                        // Pump powers for type 6 follow the type 5 rules:
                                                        // chillerpumppower for ChW, towerpumppower for CndW
                                                        // and boilerpumppower for HW, all from system7.
                                                        if (line.Contains(st.systemnames[6, j]) && ap.plants[p].ptos.SystemConnect[6, j])
                                                            if (st.ts.system7[j].pumppowers.chillerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].pumppowers.chillerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        if (line.Contains("Chilled Water") && line.Contains("Supply Pump") && line.Contains("CndW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[6]; j++)
                                                    {
                                                        if (line.Contains(st.systemnames[6, j]) && ap.plants[p].ptos.SystemConnect[6, j])
                                                            if (st.ts.system7[j].pumppowers.towerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].pumppowers.towerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        if (line.Contains("Hot Water") && line.Contains("Supply Pump") && line.Contains("HW") && !line.Contains("Component"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string previousLine = "";
                                            if (ss - 1 >= 0)
                                            {
                                                previousLine = idfLines[ss - 1].ToString();
                                                if (previousLine.Contains("Pump:ConstantSpeed") || previousLine.Contains("Pump:VariableSpeed"))
                                                    for (int j = 0; j < st.nsystems[6]; j++)
                                                    {
                                                        if (line.Contains(st.systemnames[6, j]) && ap.plants[p].ptos.SystemConnect[6, j])
                                                            if (st.ts.system7[j].pumppowers.boilerpumppower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].pumppowers.boilerpumppower);
                                                                string fieldLine = buildoutline(1, valueText, "Rated Power Consumption");
                                                                idfLines[ss + 5] = fieldLine;
                                                            }
                                                    }
                                            }
                                        }
                                        if (line.Contains("CoolingTower:SingleSpeed") || line.Contains("CoolingTower:TwoSpeed"))
                                        {
                                            if (!line.Contains("Component") && !line.Contains("Plant Equip"))
                                            {
                                                EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                                string nextLine = "";
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    for (int j = 0; j < st.nsystems[6]; j++)
                                                    {
                                                        // The tower fan power for type 6 comes from
                                                        // system7's towerfanpower and is written six lines
                                                        // below the header, as in the type 5 pass.
                                                        if (nextLine.Contains(st.systemnames[6, j]) && ap.plants[p].ptos.SystemConnect[6, j])
                                                            if (st.ts.system7[j].pumppowers.towerfanpower >= 0)
                                                            {
                                                                string valueText = dd.stringoutput(st.ts.system7[j].pumppowers.towerfanpower);
                                                                string fieldLine = buildoutline(1, valueText, "Fan Power at Design Air Flow Rate");
                                                                idfLines[ss + 6] = fieldLine;
                                                            }
                                                    }
                                                }
                                            }
                                        }
                                        if (line.Contains("Chiller:Electric:EIR") && !line.Contains("Object Type")
                                            && !line.Contains("Plant Equip"))
                                        {
                                            EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
                                            string nextLine = "";
                                            if (ss + 1 < idfLines.Count)
                                            {
                                                nextLine = idfLines[ss + 1].ToString();
                                                for (int j = 0; j < st.nsystems[6]; j++)
                                                {
                                                    // Chiller replacement for type 6 reads vread and
                                                    // bpass in the same layout as type 5. The user
                                                    // values come from system7's electricchiller.
                                                    if (nextLine.Contains(st.systemnames[6, j]) && ap.plants[p].ptos.SystemConnect[6, j])
                                                    {
                                                        EnergyPlusLibrary.readext reader = new EnergyPlusLibrary.readext();
                                                        string[] vread = new string[27];
                                                        new EnergyPlusLibrary.EPchillerelectricEIR();
                                                        EnergyPlusLibrary.EPelectricchiller chiller = new EnergyPlusLibrary.EPelectricchiller();
                                                        for (int i = 0; i < 27; i++)
                                                        {
                                                            vread[i] = reader.readin(idfLines[ss + i + 1].ToString());
                                                            StringBuilder lineBuilder = new StringBuilder();
                                                            lineBuilder.Append("!-");
                                                            lineBuilder.Append(idfLines[ss + i + 1].ToString());
                                                            idfLines[ss + i + 1] = lineBuilder.ToString();
                                                        }
                                                        idfLines[ss] = "!-" + idfLines[ss].ToString();
                                                        string[] bpass = new string[32];
                                                        bpass[0] = "Chiller:Electric,";
                                                        bpass[1] = nextLine;
                                                        bpass[2] = vread[18];
                                                        bpass[3] = vread[1];
                                                        bpass[4] = vread[2];
                                                        bpass[5] = vread[14];
                                                        bpass[6] = vread[15];
                                                        bpass[7] = vread[16];
                                                        bpass[8] = vread[17];
                                                        bpass[9] = vread[10];
                                                        bpass[10] = vread[11];
                                                        bpass[11] = vread[12];
                                                        bpass[12] = dd.stringoutput(st.ts.system7[j].electricchiller.designcondenserinlettemp);
                                                        bpass[13] = dd.stringoutput(st.ts.system7[j].electricchiller.temprisecoeff);
                                                        bpass[14] = dd.stringoutput(st.ts.system7[j].electricchiller.designchilledwateroutlettemp);
                                                        bpass[15] = vread[5];
                                                        bpass[16] = vread[6];
                                                        bpass[17] = dd.stringoutput(st.ts.system7[j].electricchiller.capratiocurvecoeffs[0]);
                                                        bpass[18] = dd.stringoutput(st.ts.system7[j].electricchiller.capratiocurvecoeffs[1]);
                                                        bpass[19] = dd.stringoutput(st.ts.system7[j].electricchiller.capratiocurvecoeffs[2]);
                                                        bpass[20] = dd.stringoutput(st.ts.system7[j].electricchiller.powerratiocurvecoeffs[0]);
                                                        bpass[21] = dd.stringoutput(st.ts.system7[j].electricchiller.powerratiocurvecoeffs[1]);
                                                        bpass[22] = dd.stringoutput(st.ts.system7[j].electricchiller.powerratiocurvecoeffs[2]);
                                                        bpass[23] = dd.stringoutput(st.ts.system7[j].electricchiller.flratiocurvecoeffs[0]);
                                                        bpass[24] = dd.stringoutput(st.ts.system7[j].electricchiller.flratiocurvecoeffs[1]);
                                                        bpass[25] = dd.stringoutput(st.ts.system7[j].electricchiller.flratiocurvecoeffs[2]);
                                                        bpass[26] = vread[21];
                                                        bpass[27] = vread[22];
                                                        bpass[28] = vread[23];
                                                        bpass[29] = vread[24];
                                                        bpass[30] = vread[25];
                                                        bpass[31] = vread[26];
                                                        string[] bpass2 = chiller.setoutput2(bpass);

                                                        bpass2[1] = nextLine;
                                                        Queue qq = new Queue();
                                                        for (int x = 0; x < 32; x++)
                                                        {
                                                            qq.Enqueue(bpass2[x]);
                                                        }
                                                        // Insertion at ss + 28 places the new object right
                                                        // after the 28 commented lines, header included.
                                                        idfLines.InsertRange(ss + 28, qq);
                                                    }

                                                }
                                            }
                                        }
                                        if (line.Contains("Chiller:Electric:EIR") && line.Contains("Object Type"))
                                        {
                                            string nextLine = "";
                                            if (ss - 3 >= 0)
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    string headerLine = idfLines[ss - 3].ToString();
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    if (headerLine.Contains("Branch"))
                                                        for (int j = 0; j < st.nsystems[6]; j++)
                                                        {
                                                            // The Branch reference rename is the same as for
                                                            // type 5, but it matches type 6 system names on the
                                                            // line after the type line.
                                                            if (nextLine.Contains(st.systemnames[6, j]))
                                                            {
                                                                StringBuilder lineBuilder = new StringBuilder();
                                                                lineBuilder.Append("Chiller:Electric,");
                                                                lineBuilder.Append("                                    !- Component 1 Object Type");
                                                                idfLines[ss] = lineBuilder.ToString();
                                                            }
                                                        }
                                                }
                                        }
                                        if (line.Contains("Chiller:Electric:EIR") && line.Contains("Plant Equip"))
                                        {
                                            string nextLine = "";
                                            if (ss - 2 >= 0)
                                                if (ss + 1 < idfLines.Count)
                                                {
                                                    string headerLine = idfLines[ss - 2].ToString();
                                                    nextLine = idfLines[ss + 1].ToString();
                                                    if (headerLine.Contains("PlantEquipmentList"))
                                                        for (int j = 0; j < st.nsystems[6]; j++)
                                                        {
                                                            // The PlantEquipmentList rename is the same as for
                                                            // type 5, but it matches type 6 system names.
                                                            if (nextLine.Contains(st.systemnames[6, j]))
                                                            {
                                                                StringBuilder lineBuilder = new StringBuilder();
                                                                lineBuilder.Append("Chiller:Electric,");
                                                                lineBuilder.Append("                                    !- KEY--Plant Equip");
                                                                idfLines[ss] = lineBuilder.ToString();
                                                            }
                                                        }
                                                }
                                        }


                                    }

                                }

                                // Collects up to 10 economizer enthalpy limit curve names, one for
                                // each occurrence. The system index pair (i, j) for each name is
                                // recorded so the curve can be refilled from that system's data.
                                int curvecount = 0;
                                // curvecategory, curveslot and curvenames are parallel arrays
                                // indexed by curvecount. curvecount counts only the non-empty
                                // names found.
                                int[] curvecategory = new int[10];
                                int[] curveslot = new int[10];
                                string[] curvenames = new string[10];
                                for (int s = 0; s < idfLines.Count; s++)
                                {
                                    string line = idfLines[s].ToString();
                                    // Every line carrying this label is taken, whatever object it
                                    // belongs to. Its value before the first separator is the
                                    // curve name.
                                    if (line.Contains("Electronic Enthalpy Limit Curve Name"))
                                    {
                                        string[] tokens = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                        string curveName = tokens[0].Trim();
                                        curvenames[curvecount] = curveName;
                                        // An empty curve name is stored in curvenames but does not
                                        // advance curvecount, so the next name overwrites it.
                                        if (curveName != "")
                                        {
                                            string objectLine = "";
                                            // The object name is taken as 12 lines above the curve
                                            // field. If no connected system matches, curvecategory and curveslot
                                            // stay 0, and system (0, 0) data is used.
                                            if (s >= 12)
                                                objectLine = idfLines[s - 12].ToString();
                                            string[] objectTokens = objectLine.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                            string objectName = objectTokens[0].Trim();
                                            // All seven system types, 0 to 6, are searched. When
                                            // several connected systems match the object name, the
                                            // last one found is kept: the highest type, then the
                                            // highest index within it.
                                            for (int i = 0; i < 7; i++)
                                            {
                                                for (int j = 0; j < st.nsystems[i]; j++)
                                                {
                                                    if (objectName.Contains(st.systemnames[i, j]) && ap.plants[p].ptos.SystemConnect[i, j])
                                                    {
                                                        curvecategory[curvecount] = i;
                                                        curveslot[curvecount] = j;
                                                    }
                                                }
                                            }
                                            curvecount++;
                                        }
                                    }
                                }
                                if (curvecount > 0)
                                {
                                    for (int f = 0; f < curvecount; f++)
                                    {
                                        if (curvenames[f] != "")
                                        {
                                            // The whole list is scanned again for each collected
                                            // name. Every curve object whose name line contains
                                            // that name is rewritten with the values of that
                                            // name's system.
                                            for (int i = 0; i < idfLines.Count; i++)
                                            {
                                                string line = "";
                                                line = idfLines[i].ToString();
                                                // Each line carrying the curve name, except the
                                                // reference field itself, is checked. The line above
                                                // decides whether the curve is cubic or quadratic,
                                                // and that sets which fields follow.
                                                if (line.Contains(curvenames[f]) && !line.Contains("Electronic Enthalpy Limit Curve Name"))
                                                {
                                                    string previousLine = "";
                                                    if (i >= 1)
                                                        previousLine = idfLines[i - 1].ToString();
                                                    // The curve type line must sit directly above the
                                                    // name line, and both capitalizations are accepted.
                                                    // Any other curve type is left unchanged.
                                                    if (previousLine.Contains("Cubic") || previousLine.Contains("cubic"))
                                                    {
                                                        // elecenthalpyout returns six values: four
                                                        // coefficients, then minimum x and maximum x. A
                                                        // quadratic curve uses indexes 0 to 2, 4 and 5, and
                                                        // skips 3.
                                                        double[] curveValues = new double[6];
                                                        // elecenthalpyout is called with the type and index
                                                        // recorded for this curve. Curves that belong to
                                                        // different systems can therefore receive different
                                                        // values.
                                                        curveValues = elecenthalpyout(curvecategory[f], curveslot[f]);
                                                        string coefficient1Line = "";
                                                        string coefficient2Line = "";
                                                        string coefficient3Line = "";
                                                        string coefficient4Line = "";
                                                        string minimumXLine = "";
                                                        string maximumXLine = "";
                                                        string minimumCurveOutputLine = "";
                                                        if (i + 1 < idfLines.Count)
                                                        {
                                                            coefficient1Line = idfLines[i + 1].ToString();
                                                            if (coefficient1Line.Contains("Coefficient1") || coefficient1Line.Contains("coefficient1"))
                                                                idfLines[i + 1] = buildoutline(1, curveValues[0].ToString(), "Coefficient1 Constant");
                                                        }
                                                        if (i + 2 < idfLines.Count)
                                                        {
                                                            coefficient2Line = idfLines[i + 2].ToString();
                                                            if (coefficient2Line.Contains("Coefficient2") || coefficient2Line.Contains("coefficient2"))
                                                                idfLines[i + 2] = buildoutline(1, curveValues[1].ToString(), "Coefficient2 x");
                                                        }
                                                        if (i + 3 < idfLines.Count)
                                                        {
                                                            coefficient3Line = idfLines[i + 3].ToString();
                                                            if (coefficient3Line.Contains("Coefficient3") || coefficient3Line.Contains("coefficient3"))
                                                                idfLines[i + 3] = buildoutline(1, curveValues[2].ToString(), "Coefficient3 x**2");
                                                        }
                                                        if (i + 4 < idfLines.Count)
                                                        {
                                                            coefficient4Line = idfLines[i + 4].ToString();
                                                            if (coefficient4Line.Contains("Coefficient4") || coefficient4Line.Contains("coefficient4"))
                                                                idfLines[i + 4] = buildoutline(1, curveValues[3].ToString(), "Coefficient4 x**3");
                                                        }
                                                        if (i + 5 < idfLines.Count)
                                                        {
                                                            minimumXLine = idfLines[i + 5].ToString();
                                                            if (minimumXLine.Contains("Minimum value") || minimumXLine.Contains("Minimum Value"))
                                                                idfLines[i + 5] = buildoutline(1, curveValues[4].ToString(), "Minimum Value of x");
                                                        }
                                                        if (i + 6 < idfLines.Count)
                                                        {
                                                            maximumXLine = idfLines[i + 6].ToString();
                                                            if (maximumXLine.Contains("Maximum value") || maximumXLine.Contains("Maximum Value"))
                                                                idfLines[i + 6] = buildoutline(2, curveValues[5].ToString(), "Maximum Value of x");
                                                        }
                                                        if (i + 7 < idfLines.Count)
                                                        {
                                                            minimumCurveOutputLine = idfLines[i + 7].ToString();
                                                            if (minimumCurveOutputLine.Contains("Minimum Curve") || minimumCurveOutputLine.Contains("Minimum curve"))
                                                                idfLines[i + 6] = buildoutline(1, curveValues[5].ToString(), "Maximum Value of x");
                                                        }
                                                    }
                                                    else if (previousLine.Contains("Quadratic") || previousLine.Contains("quadratic"))
                                                    {
                                                        double[] curveValues = new double[6];
                                                        curveValues = elecenthalpyout(curvecategory[f], curveslot[f]);
                                                        string coefficient1Line = "";
                                                        string coefficient2Line = "";
                                                        string coefficient3Line = "";
                                                        string minimumXLine = "";
                                                        string maximumXLine = "";
                                                        string minimumCurveOutputLine = "";
                                                        if (i + 1 < idfLines.Count)
                                                        {
                                                            coefficient1Line = idfLines[i + 1].ToString();
                                                            if (coefficient1Line.Contains("Coefficient1") || coefficient1Line.Contains("coefficient1"))
                                                                idfLines[i + 1] = buildoutline(1, curveValues[0].ToString(), "Coefficient1 Constant");
                                                        }
                                                        if (i + 2 < idfLines.Count)
                                                        {
                                                            coefficient2Line = idfLines[i + 2].ToString();
                                                            if (coefficient2Line.Contains("Coefficient2") || coefficient2Line.Contains("coefficient2"))
                                                                idfLines[i + 2] = buildoutline(1, curveValues[1].ToString(), "Coefficient2 x");
                                                        }
                                                        if (i + 3 < idfLines.Count)
                                                        {
                                                            coefficient3Line = idfLines[i + 3].ToString();
                                                            if (coefficient3Line.Contains("Coefficient3") || coefficient3Line.Contains("coefficient3"))
                                                                idfLines[i + 3] = buildoutline(1, curveValues[2].ToString(), "Coefficient3 x**2");
                                                        }
                                                        if (i + 4 < idfLines.Count)
                                                        {
                                                            minimumXLine = idfLines[i + 4].ToString();
                                                            if (minimumXLine.Contains("Minimum value") || minimumXLine.Contains("Minimum Value"))
                                                                idfLines[i + 4] = buildoutline(1, curveValues[4].ToString(), "Minimum Value of x");
                                                        }
                                                        if (i + 5 < idfLines.Count)
                                                        {
                                                            maximumXLine = idfLines[i + 5].ToString();
                                                            if (maximumXLine.Contains("Maximum value") || maximumXLine.Contains("Maximum Value"))
                                                                idfLines[i + 5] = buildoutline(2, curveValues[5].ToString(), "Maximum Value of x");
                                                        }
                                                        if (i + 6 < idfLines.Count)
                                                        {
                                                            minimumCurveOutputLine = idfLines[i + 6].ToString();
                                                            if (minimumCurveOutputLine.Contains("Minimum Curve") || minimumCurveOutputLine.Contains("Minimum curve"))
                                                                idfLines[i + 5] = buildoutline(1, curveValues[5].ToString(), "Maximum Value of x");
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                // The list is written back with Windows line endings, replacing
                                // the plant file copied from expanded.idf.
                                for (int s = 0; s < idfLines.Count; s++)
                                {
                                    string line = idfLines[s].ToString();

                                    // Every line, whether original, edited, commented out or
                                    // inserted, gets \r\n. This includes the last line, so the
                                    // file ends with a line break.
                                    plantText.Append(line + "\r\n");
                                }
                                // WriteAllText replaces planti in full. plantText started empty
                                // for this plant, so no text carries over between plants.
                                File.WriteAllText(planti, plantText.ToString());
                            }
                        }
                    // The chosen weather file is staged as in.epw next to the executable,
                    // replacing any earlier copy.
                    string stagedweather = Path.Combine(executablename, "in.epw");
                    if (File.Exists(stagedweather)) File.Delete(stagedweather);
                    // weatherinput.WeatherName is the source path. File.Copy does not overwrite an
                    // existing target, which is why the old in.epw is deleted first.
                    File.Copy(weatherinput.WeatherName, stagedweather);

                    // One ProcessStartInfo is reused for every plant. Only its FileName is set, to
                    // the relative batch name, just before each start.
                    ProcessStartInfo startinfo2 = new ProcessStartInfo();
                    // errindic keeps only the exit code of the last plant run. -2 means nothing
                    // ran and -1 means the run timed out.
                    int errindic = -2;
                    // vfile gets each plant's table file name and vfile6 its CSV name, both stored
                    // at the plant's index. Entries past the last plant stay null.
                    string[] vfile = new string[10];
                    string[] vfile6 = new string[10];
                // RUNEP.BAT is read from the working directory and rewritten for each plant. Its
                // SET lines are replaced, and the batch is run before the next plant.
                for (int po = 0; po < ap.nplants; po++)
                {
                    string batloc = "RUNEP.BAT";
                    // The batch is read again on every pass because the previous pass rewrote it.
                    // The SET lines written there still start with SET or set, so they are found
                    // and replaced again, and each plant gets its own values.
                    string[] batlines = File.ReadAllLines(batloc);
                    ArrayList batchLineList = new ArrayList();
                    for (int m = 0; m < batlines.Length; m++)
                    {
                        batchLineList.Insert(m, batlines[m]);
                    }
                    // With version 7, the batch takes separate file names and directories.
                    // Otherwise it takes full paths without extensions.
                    if (version == 7)
                    {
                        string fname = "";
                        string fpath = "";
                        string weathername = "";
                        string epoutName = "";
                        string wfilepath = "";
                        string weatherpath = "";
                        // wfilename starts as the plant's full path. It is cut down to the path
                        // without .idf only when the path contains that extension.
                        string wfilename = idflocs[po];

                        // When the path has no .idf, fname and wfilepath stay empty, and the epin
                        // and input_path SET lines get empty values.
                        if (idflocs[po].Contains(".idf"))
                        {
                            // The path is cut at ".idf", so dots in folder names stay. Example:
                            // C:\x\plant0.idf gives fname plant0 and wfilepath C:\x\.
                            string[] nameParts = wfilename.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                            string pathWithoutExtension = wfilename.Remove(wfilename.LastIndexOf(".idf")).Trim();
                            string secondPart = nameParts[1].Trim();
                            wfilename = pathWithoutExtension;
                            string[] pathParts = pathWithoutExtension.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                            wfilepath = wfilename.Replace(pathParts[pathParts.Length - 1], "");
                            wfilepath = wfilepath.Trim();
                            fname = pathParts[pathParts.Length - 1];
                        }
                        string outputName = currentsavefile;
                        if (currentsavefile.Contains("."))
                        {
                            // The output name is the save file name without extension plus "_" and
                            // a 1-based plant number. Example: proj.aep for plant 0 gives proj_1.
                            string[] fnmparts = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                            string fnma = fnmparts[0].Trim();
                            string fnmb = fnmparts[1].Trim();
                            StringBuilder outputNameBuilder = new StringBuilder();
                            outputNameBuilder.Append(fnma);
                            outputNameBuilder.Append("_");
                            // po + 1 makes plant numbers in output names start at 1, while the
                            // array indexes start at 0.
                            outputNameBuilder.Append(po + 1);
                            outputName = outputNameBuilder.ToString();

                        }
                        else
                        {
                            // Without a dot, the whole save name is kept. For example, proj
                            // becomes proj_1 for the first plant and proj_2 for the second.
                            StringBuilder outputNameBuilder = new StringBuilder();
                            outputNameBuilder.Append(currentsavefile);
                            outputNameBuilder.Append("_");
                            outputNameBuilder.Append(po + 1);
                            outputName = outputNameBuilder.ToString();
                        }
                        
                        // The output path is made to end in a backslash before it goes into the
                        // batch.
                        if(!readwritepath.EndsWith(@"\"))
                            fpath = readwritepath+@"\";
                        else
                            fpath =readwritepath;
                        // epoutName is the bare output name used in the version 7 SET line. fnm
                        // joins it with readwritepath to form the result file names.
                        epoutName = outputName;
                        // Path.Combine returns outputName unchanged when it is already an absolute
                        // path. A rooted save name therefore sets the result folder by itself.
                        string fnm = Path.Combine(readwritepath, outputName);
                    
                        StringBuilder tableNameBuilder = new StringBuilder();
                        StringBuilder csvNameBuilder = new StringBuilder();
                        tableNameBuilder.Append(fnm);
                        tableNameBuilder.Append("Table.tab");
                        csvNameBuilder.Append(fnm);
                        csvNameBuilder.Append(".csv");
                        // The table file is named <output>Table.tab and the CSV is named
                        // <output>.csv. vfile0 keeps the CSV names for later use.
                        vfile[po] = tableNameBuilder.ToString();
                        vfile6[po] = csvNameBuilder.ToString();
                        if (vfile6[po] != "" && vfile6[po] != null)
                        {
                            vfile0[po] = vfile6[po];
                        }
                        // Without .epw in the name, weathername and weatherpath stay empty and are
                        // written as empty SET values.
                        if (weatherinput.WeatherName.Contains(".epw"))
                        {
                            // The weather name without ".epw" is split into a directory and a base
                            // name for the separate SET lines.
                            string weatherbase = weatherinput.WeatherName.Replace(".epw", "");
                            weatherbase = weatherbase.Trim();
                            string[] weatherparts = weatherbase.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                            weatherpath = weatherbase.Replace(weatherparts[weatherparts.Length - 1], "");
                            weatherpath = weatherpath.Trim();
                            // Example: C:\w\city.epw gives weatherpath C:\w\ and weathername city.
                            weathername = weatherparts[weatherparts.Length - 1];
                        }

                        // Each line is checked against all six patterns, and a matching line is
                        // replaced whole. Lines that match none are kept as they are.
                        for (int s = 0; s < batchLineList.Count; s++)
                        {
                            string line = batchLineList[s].ToString();
                            // Matches upper- and lowercase SET, and replaces the whole line with
                            // the new assignment.
                            if (line.Contains("SET epin") || line.Contains("set epin"))
                            {
                                // This branch writes lowercase set. The lowercase half of each
                                // test finds it again on the next plant's pass.
                                string setLine = "set epin=" + fname;
                                batchLineList[s] = setLine;
                            }
                            if (line.Contains("SET epout") || line.Contains("set epout"))
                            {
                                string setLine = "set epout=" + epoutName;
                                batchLineList[s] = setLine;
                            }
                            if (line.Contains("SET epwthr") || line.Contains("set epwthr"))
                            {
                                string setLine = "set epwthr=" + weathername;
                                batchLineList[s] = setLine;
                            }
                            if (line.Contains("SET input_path") || line.Contains("set input_path"))
                            {
                                string setLine = "set input_path=" + wfilepath;
                                batchLineList[s] = setLine;
                            }
                            if (line.Contains("SET output_path") || line.Contains("set output_path"))
                            {
                                string setLine = "set output_path=" + fpath;
                                batchLineList[s] = setLine;
                            }
                            if (line.Contains("set weather_path") || line.Contains("SET weather_path"))
                            {
                                string setLine = "set weather_path=" + weatherpath;
                                batchLineList[s] = setLine;
                            }


                        }
                    }
                    else
                    {
                        // Without version 7, only three SET lines are changed. The output name and
                        // the result file names are worked out only when a SET epout line is
                        // found.
                        for (int s = 0; s < batchLineList.Count; s++)
                        {
                            string line = batchLineList[s].ToString();
                            if (line.Contains("SET epin") || line.Contains("set epin"))
                            {
                                // Example: C:\x\plant0.idf gives C:\x\plant0. The value is the
                                // text before the first dot in the path.
                                string fname = idflocs[po];
                                if (idflocs[po].Contains(".idf"))
                                {
                                    string[] nameParts = idflocs[po].Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    string baseName = nameParts[0].Trim();
                                    string secondPart = nameParts[1].Trim();
                                    fname = baseName;
                                }
                                StringBuilder setLineBuilder = new StringBuilder();
                                setLineBuilder.Append("SET epin=");
                                setLineBuilder.Append(fname);
                                string setLine = setLineBuilder.ToString();
                                batchLineList[s] = setLine;
                            }
                            // Only the uppercase form is matched here. The line written below is
                            // uppercase, so the next plant's pass finds it again.
                            if (line.Contains("SET epout"))
                            {
                                string outputName = currentsavefile;
                                if (currentsavefile.Contains("."))
                                {
                                    string[] fnmparts = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    string fnma = fnmparts[0].Trim();
                                    string fnmb = fnmparts[1].Trim();
                                    StringBuilder outputNameBuilder = new StringBuilder();
                                    outputNameBuilder.Append(fnma);
                                    outputNameBuilder.Append("_");
                                    outputNameBuilder.Append(po + 1);
                                    outputName = outputNameBuilder.ToString();
                                }
                                else
                                {
                                    StringBuilder outputNameBuilder = new StringBuilder();
                                    outputNameBuilder.Append(currentsavefile);
                                    outputNameBuilder.Append("_");
                                    outputNameBuilder.Append(po + 1);
                                    outputName = outputNameBuilder.ToString();
                                }
                                string fnm = Path.Combine(readwritepath, outputName);

                                StringBuilder tableNameBuilder = new StringBuilder();
                                StringBuilder csvNameBuilder = new StringBuilder();
                                tableNameBuilder.Append(fnm);
                                tableNameBuilder.Append("Table.tab");
                                csvNameBuilder.Append(fnm);
                                csvNameBuilder.Append(".csv");
                                vfile[po] = tableNameBuilder.ToString();
                                vfile6[po] = csvNameBuilder.ToString();
                                if (vfile6[po] != "" && vfile6[po] != null)
                                {
                                    vfile0[po] = vfile6[po];
                                }
                                // Unlike the version 7 branch, epout gets the full path fnm rather
                                // than the bare name.
                                string setLine = "SET epout=" + fnm;
                                batchLineList[s] = setLine;
                            }
                            if (line.Contains("SET epwthr"))
                            {
                                StringBuilder setLineBuilder = new StringBuilder();
                                setLineBuilder.Append("SET epwthr=");
                                // The weather value is the full WeatherName path including its
                                // extension, not the staged in.epw copy.
                                setLineBuilder.Append(weatherinput.WeatherName);
                                string setLine = (setLineBuilder.ToString());
                                batchLineList[s] = setLine;
                            }
                        }
                    }
                    StringBuilder batchBuilder = new StringBuilder();
                    // The batch is rebuilt from batchLineList with \r\n endings. It is written
                    // over RUNEP.BAT before being started.
                    for (int s = 0; s < batchLineList.Count; s++)
                    {
                        string line = batchLineList[s].ToString();
                        batchBuilder.Append(line + "\r\n");
                    }
                    File.WriteAllText(batloc, batchBuilder.ToString());
                    // The relative name is resolved against the current directory, the same place
                    // the file was just read from and written to.
                    startinfo2.FileName = batloc;
                    Process IDFcmd4 = Process.Start(startinfo2);
                    // Each plant run may take up to 30 minutes. A timeout kills the batch and
                    // records -1.
                    if (IDFcmd4.WaitForExit(30 * 60 * 1000))
                    {
                        errindic = IDFcmd4.ExitCode;
                    }
                    else
                    {
                        MessageBox.Show("The system timed out waiting for the simulation");
                        IDFcmd4.Kill();
                        errindic = -1;
                    }
                }

                    // The table post-processing runs only when the last batch ended normally. The
                    // CSV post-processing always runs.
                    if (errindic >= 0)
                    { 
                        // pp3 receives the table names for all plants at once, in plant order,
                        // after every batch run has finished.
                        pp3(vfile);
                    }
                    // postprocess2 receives the CSV names. It runs even when the last run timed
                    // out or no run happened, in which case its entries are whatever the batch
                    // stage set, or null.
                    postprocess2(vfile6);
                    // The reports menu is enabled only after post-processing returns. If any
                    // earlier step throws, it stays disabled.
                    reportsToolStripMenuItem.Enabled = true;

                // runcalcandoutputsimple is the last call. It runs on the same UI thread once all
                // simulations and post-processing are done and the reports menu is enabled.
                runcalcandoutputsimple();
        }
    }
}
