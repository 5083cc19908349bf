/*
 * Builds a simple multi-zone building model through a chain of modal forms, writing each result
 * into the shared sbc and sbd objects by ref. sequence1 runs the manual path and sequence2 the IDF
 * import path. A form returning forward true advances one step; false hands control to sequence1b
 * or sequence2b, which walk back until a form returns true. callsimplebuildingform turns floor
 * area, storey count and side ratios into geometry via generate, rebuilds that geometry through a
 * form that is never shown, then fills default loads and thermostats per zone. The si and
 * climatezone fields feed the forms, so set them first.
 */
using System;


using System.Linq;

using System.Text;




namespace WindowsFormsApplication1
{
    using WindowsFormsApplication1;

    class SimpleBuildingControl
    {



        /// <summary>
        /// Set by setchangeparameter on every pass through callsimplebuildingform. It is true when
        /// the building form reported a change or the call was a headless generation, so geometry
        /// and default loads were rebuilt, and false otherwise. It is public and is also read
        /// through getnewgen.
        /// </summary>
        public bool newgeneration;



        /// <summary>
        /// Wizard choices shared with the caller. readinidf makes sequence1 pass over the choice,
        /// construction, window and geometry dialogs. constructions and windows hold what call92
        /// returned and decide whether steps 3 and 4 open. idfpath is the file handed to call158 on
        /// the import path.
        /// </summary>
        public simplebuildilngdata sbd = new simplebuildilngdata();

        /// <summary>
        /// The building being built. Its arrays and sub-objects are passed by ref into each dialog
        /// helper, so a helper that replaces one of them changes what sbc holds for the next step.
        /// For example, call22 swaps in new load, infiltration and thermostat arrays.
        /// </summary>
        public EnergyPlusLibrary.SimpleBuildingClass sbc = new EnergyPlusLibrary.SimpleBuildingClass();

        /// <summary>
        /// Parser used by readinbdata to turn each text cell of the embedded load table into a
        /// double.
        /// </summary>
        private EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();

        /// <summary>
        /// Copied from runbuildingsetup. When true, callsimplebuildingform returns false after its
        /// form closes, whichever button was pressed. sequence1 then steps back to entry 0, where
        /// no step exists, so the manual wizard ends after the building form.
        /// </summary>
        private bool simple;

        /// <summary>
        /// Units flag handed to each form built here except Form92. The forms receive it in SetData
        /// when they are created, so a change made through setunits only reaches forms opened
        /// afterwards.
        /// </summary>
        private bool si;

        /// <summary>
        /// Passed to Form51, Form93, Form149 and Form152. changeinclimate reruns the five-zone form
        /// without display, so a value set through setclimatezone reaches sbc.fzb.
        /// </summary>
        private int climatezone;

        private double version;



        /// <summary>
        /// Lets the caller ask, after the wizard returns, whether the last building-form pass
        /// regenerated geometry and default loads.
        /// </summary>
        public bool getnewgen()
        {

            return newgeneration;

        }



        /// <summary>
        /// Entry point for an interactive run. Both paths start at step 0: sequence2 opens the zone
        /// import form and then the loads form, while sequence1 walks the full building wizard with
        /// generation false so each form is shown. The method returns once the wizard either
        /// finishes its last step or is backed out of its first.
        /// </summary>
        public void runbuildingsetup(bool insimple, bool importidf)
        {
            simple = insimple;

            EnergyPlusLibrary.buildingdaylightgeometry hhb = new EnergyPlusLibrary.buildingdaylightgeometry();

            // importidf picks the two-step import path. sbd.idfpath must already name the file,
            // because call158 reads it on the first step.
            if (importidf)
            {
                // On the import path zones come from the file, so callsimplebuildingform and
                // generate never run and no default loads are written here.
                sequence2(0, sbd, sbc);
            }
            else
            {
                // generation false makes callsimplebuildingform show its form. rundefault drives
                // the same sequence with true.
                sequence1(0, sbd, sbc, false);
            }
        }



        public void setunits(bool insi)
        {

            si = insi;

        }



        public void setversion(double inversion)
        {

            version = inversion;

        }

        /// <summary>
        /// Only stores the value and rebuilds nothing. Call changeinclimate(true) afterwards to
        /// push the new zone through the five-zone form.
        /// </summary>
        public void setclimatezone(int inclimatezone)
        {

            climatezone = inclimatezone;

        }



        /// <summary>
        /// Generates the default building without showing the building form. sequence1 passes
        /// generation true to callsimplebuildingform, which reads the form's seeded values,
        /// rebuilds geometry and loads, and returns false. The wizard therefore ends at step 1 and
        /// no later dialog opens.
        /// </summary>
        public void rundefault()
        {

            sequence1(0, sbd, sbc, true);

        }



        /// <summary>
        /// Only the five-zone building in sbc.fzb is regenerated, and only when exec is true. sbc's
        /// zone count, names, areas, exterior areas and volumes are rewritten as a side effect,
        /// because call93nodisplay refills them from the rebuilt building.
        /// </summary>
        public void changeinclimate(bool exec)
        {
            if (exec)
            {
                call93nodisplay(ref sbc.fzb, ref sbc.zonenames, ref sbc.nzones, ref sbc.zoneareas, ref sbc.zoneextsurfareas, ref sbc.zonevolumes);
            }
        }



        /// <summary>
        /// Forward half of the two-step import wizard: step 0 imports zones through call158, step 1
        /// edits loads through call22. A step returning false leaves entry on that step; the method
        /// then steps back one and hands over to sequence2b. For example, Back on the loads form
        /// gives entry 0 and reopens the import form, while Back on step 0 gives entry -1, which
        /// sequence2b ignores, so the wizard ends.
        /// </summary>
        private void sequence2(int entry, simplebuildilngdata cwchoice, EnergyPlusLibrary.SimpleBuildingClass data)
        {

            // forward starts true so the first matching block runs; once a form returns false, no
            // later block can run in this call.
            bool forward = true;

            if (entry == 0 & forward == true)
            {
                // Replaces sbc.nzones and the imported zone array with what the form returns.
                forward = call158(ref data.nzones, ref data.idfz.zones, sbd.idfpath);
                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            if (entry == 1 & forward == true)
            {
                // The bldtype argument of call22 receives data.zbg.zonetype, here and in
                // sequence1.
                forward = call22(ref data.loads, data.nzones, data.zonenames, ref data.infiltrations, data.zoneareas, data.zoneextsurfareas, data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault, data.zbg.zonetype, ref data.thermostats);
                if (forward == true)
                {
                    // Next on the loads form leaves entry at 2 with forward true, so no further
                    // block and no hand-off runs, and the import wizard ends.
                    entry = entry + 1;
                }
            }

            // Reached only when a form returned Back. entry still names that form's step, so one
            // is subtracted before the backward walk starts at the previous step.
            if (forward == false)
            {
                entry = entry - 1;
                // Each hand-off is a nested call rather than a loop, so this sequence2 returns
                // only after the nested walk finishes.
                sequence2b(entry, cwchoice, data);
            }

        }



        /// <summary>
        /// Backward half of the import wizard, entered with the step before the one the user left.
        /// Blocks run from the highest step down, so repeated Back presses fall through them in one
        /// call. The first form returning true stops the descent; entry then moves past it and
        /// sequence2 resumes at the next step. Each switch between Next and Back nests one more
        /// call, so the stack grows with the number of direction changes.
        /// </summary>
        private void sequence2b(int entry, simplebuildilngdata cwchoice, EnergyPlusLibrary.SimpleBuildingClass data)
        {
            // forward starts false so the first matching block runs; once a form returns true, the
            // lower blocks are skipped.
            bool forward = false;

            if (entry == 1 & forward == false)
            {
                forward = call22(ref data.loads, data.nzones, data.zonenames, ref data.infiltrations, data.zoneareas, data.zoneextsurfareas, data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault, data.zbg.zonetype, ref data.thermostats);
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }
            // Back on the import form sets entry to -1 and leaves forward false, so neither the
            // hand-off below nor any other step runs, and the whole wizard returns.
            if (entry == 0 & forward == false)
            {
                forward = call158(ref data.nzones, ref data.idfz.zones, sbd.idfpath);
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }

            // Example: Back on loads, then Next on the import form. call158 returns true at entry
            // 0, entry becomes 1, and sequence2 reopens the loads form.
            if (forward == true)
            {

                entry = entry + 1;
                sequence2(entry, cwchoice, data);
            }

        }



        /// <summary>
        /// Forward half of the manual wizard. Step 1 is the building form, 2 the choice of
        /// construction and window editing, 3 constructions, 4 windows. Steps 6 to 9 hold one
        /// geometry form each, picked by zbg.zonetype (6 for 1, 7 for 0, 8 for 2, 9 for 3), and
        /// step 10 is loads; steps 0 and 5 show nothing. A skipped step leaves forward as it was,
        /// so entry still advances past it. generation reaches only the building form and is false
        /// on every re-entry from sequence1b.
        /// </summary>
        private void sequence1(int entry, simplebuildilngdata cwchoice, EnergyPlusLibrary.SimpleBuildingClass data, bool generation)
        {

            // Shared gate: a block runs only while entry equals its step and forward is still
            // true, so one call runs every step from its entry point to the end unless a form
            // returns Back.
            bool forward = true;

            // Step 0 has no form and always advances, so a call with entry 0 starts at the
            // building form.
            if (entry == 0 & forward == true)
            {
                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            if (entry == 1 & forward == true)
            {
                // With generation true or the simple flag set, this returns false whatever the
                // user chose. Control then leaves through sequence1b at entry 0, where no step
                // matches, and the wizard ends after this form.
                forward = callsimplebuildingform(ref data.basicbuildingdata, ref data.bs.bld, ref data.fzb, ref data.rsz, ref data.loads, ref data.zonenames, ref data.nzones, generation, ref data.zoneareas, ref data.infiltrations, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.zbg, ref data.bc, ref data.compliance, ref data.thermostats);

                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            // With sbd.readinidf set, steps 2 to 4 and 6 to 9 are passed over with forward forced
            // true, so such a run goes from the building form straight to the loads form.
            if (entry == 2 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    // Updates cwchoice.constructions and cwchoice.windows; those two flags decide
                    // whether steps 3 and 4 show their forms.
                    forward = call92(ref cwchoice.constructions, ref cwchoice.windows);
                }

                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            if (entry == 3 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    // When constructions were not chosen, forward keeps the true it had on arrival
                    // from step 2, so the step advances without a form.
                    if (cwchoice.constructions == true)
                    {
                        forward = call2();
                    }
                }

                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            if (entry == 4 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    // The window form follows the same rule: without the windows choice, forward
                    // stays true and step 4 advances without opening anything.
                    if (cwchoice.windows == true)
                    {
                        forward = call6();
                    }
                }

                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            // Step 5 has no form and always advances; sequence1b also passes through it without a
            // dialog.
            if (entry == 5 & forward == true)
            {
                forward = true;

                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            // Steps 6 to 9 work as a switch on zonetype. When readinidf is false, exactly one of
            // them opens a form for zonetypes 0 to 3; any other zonetype opens none and control
            // goes straight to loads.
            if (entry == 6 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    // callsimplebuildingform forces zonetype 1 for building types 4 and 5, so
                    // single-zone buildings land on this form unless readinidf is set.
                    if (data.zbg.zonetype == 1)
                    {
                        // The eight-argument call51 also returns daylighting controls and
                        // defaults, which replace sbc's arrays before the loads step reads them.
                        forward = call51(ref data.rsz, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                    }
                }
                if (forward == true)
                {
                    entry = entry + 1;
                }
            }
            if (entry == 7 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    if (data.zbg.zonetype == 0)
                    {
                        // Five-zone editor with its dialog shown. It rebuilds sbc.fzb and rewrites
                        // the zone name, area, exterior area and volume arrays that the loads step
                        // reads next.
                        forward = call93(ref data.fzb, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                    }
                }
                if (forward == true)
                {
                    entry = entry + 1;
                }
            }
            if (entry == 8 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    if (data.zbg.zonetype == 2)
                    {
                        // Edits the L-shaped building held in data.bc.lsb, with the same zone
                        // array outputs as the other geometry steps.
                        forward = call149(ref data.bc.lsb, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                    }
                }
                if (forward == true)
                {
                    entry = entry + 1;
                }

            }
            if (entry == 9 & forward == true)
            {
                if (sbd.readinidf == true)
                {
                    forward = true;
                }
                else
                {
                    if (data.zbg.zonetype == 3)
                    {
                        // Edits the T-shaped building held in data.bc.tsb, filling zone metrics
                        // from the library's area functions.
                        forward = call152(ref data.bc.tsb, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                    }
                }
                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            // Step 10 is not gated by readinidf or zone type, so every forward run that gets this
            // far opens the loads form. Next leaves entry at 11 with forward true, which ends the
            // wizard.
            if (entry == 10 & forward == true)
            {
                forward = call22(ref data.loads, data.nzones, data.zonenames, ref data.infiltrations, data.zoneareas, data.zoneextsurfareas, data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault, data.zbg.zonetype, ref data.thermostats);

                if (forward == true)
                {
                    entry = entry + 1;
                }
            }

            // Back on any step leaves entry at that step; subtracting one makes sequence1b start
            // at the previous step. For example, Back on loads at step 10 starts the backward walk
            // at 9.
            if (forward == false)
            {
                entry = entry - 1;
                sequence1b(entry, cwchoice, data);
            }
        }



        /// <summary>
        /// Backward half of the manual wizard, entered with the step before the one left. Blocks
        /// run from high steps to low. Steps whose form does not apply (geometry forms for other
        /// zone types, construction or window forms not chosen, step 5) keep forward false and only
        /// lower entry, so the user lands on the nearest earlier form that applies. When a form
        /// returns true the walk stops, entry moves one past it, and sequence1 resumes there with
        /// generation false.
        /// </summary>
        private void sequence1b(int entry, simplebuildilngdata cwchoice, EnergyPlusLibrary.SimpleBuildingClass data)
        {
            bool forward = false;

            if (entry == 10 & forward == false)
            {
                forward = call22(ref data.loads, data.nzones, data.zonenames, ref data.infiltrations, data.zoneareas, data.zoneextsurfareas, data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault, data.zbg.zonetype, ref data.thermostats);

                if (forward == true)
                {
                    entry = entry - 1;
                }
            }

            // Example with zonetype 0 and Back on loads: entry 9 fails the T-shape test and drops
            // to 8, fails the L-shape test and drops to 7, and the five-zone form opens at step 7.
            if (entry == 9 & forward == false)
            {
                if (data.zbg.zonetype == 3)
                {
                    forward = call152(ref data.bc.tsb, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                }
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }

            if (entry == 8 & forward == false)
            {
                if (data.zbg.zonetype == 2)
                {
                    forward = call149(ref data.bc.lsb, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                }
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }
            if (entry == 7 & forward == false)
            {
                if (data.zbg.zonetype == 0)
                {
                    forward = call93(ref data.fzb, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                }
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }
            if (entry == 6 & forward == false)
            {
                if (data.zbg.zonetype == 1)
                {
                    forward = call51(ref data.rsz, ref data.zonenames, ref data.nzones, ref data.zoneareas, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.daylightcontrols, ref data.daylightdefault);
                }
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }

            // Step 5 has no form; it only passes the walk down to step 4.
            if (forward == false & entry == 5)
            {
                if (forward == false)
                {
                    entry = entry - 1;
                }
            }

            // The window form appears on the way back only if call92 chose window editing;
            // otherwise entry falls to 3.
            if (forward == false & entry == 4)
            {
                if (cwchoice.windows == true)
                {
                    forward = call6();
                }

                if (forward == false)
                {
                    entry = entry - 1;
                }
            }

            // Likewise, the constructions form reopens only when constructions were chosen;
            // otherwise the walk continues to the choice form at step 2.
            if (forward == false & entry == 3)
            {
                if (cwchoice.constructions == true)
                {
                    forward = call2();
                }

                if (forward == false)
                {
                    entry = entry - 1;
                }
            }
            // Reaching step 2 always opens the choice form, so the user can change which of steps
            // 3 and 4 will appear when moving forward again.
            if (entry == 2 & forward == false)
            {

                forward = call92(ref cwchoice.constructions, ref cwchoice.windows);


                if (forward == false)
                {
                    entry = entry - 1;
                }
            }
            // Reopens the building form with generation false. The simple flag still applies, so
            // in simple mode this form returns false and the walk ends at entry 0.
            if (entry == 1 & forward == false)
            {
                forward = callsimplebuildingform(ref data.basicbuildingdata, ref data.bs.bld, ref data.fzb, ref data.rsz, ref data.loads, ref data.zonenames, ref data.nzones, false, ref data.zoneareas, ref data.infiltrations, ref data.zoneextsurfareas, ref data.zonevolumes, ref data.zbg, ref data.bc, ref data.compliance, ref data.thermostats);

                if (forward == false)
                {
                    entry = entry - 1;
                }

            }

            // Reached when a form returned Next. entry is that form's step, so adding one resumes
            // the forward walk after it; for example, Next on the choice form at step 2 restarts
            // sequence1 at step 3.
            if (forward == true)
            {

                entry = entry + 1;
                sequence1(entry, cwchoice, data, false);
            }
        }



        /// <summary>
        /// Shows the form that asks whether to edit constructions and windows, seeded with the
        /// current flags. GetData returns two booleans, index 0 for constructions and 1 for
        /// windows, and both are written back through the ref parameters. The forward flag is read
        /// before GetData, and neither call depends on the other.
        /// </summary>
        private bool call92(ref bool constructions, ref bool windows)
        {

            bool[] s = new bool[2];

            Form92 h = new Form92();

            h.SetData(constructions, windows);

            h.ShowDialog();

            bool forward = h.forward;

            s = h.GetData();

            constructions = s[0];

            windows = s[1];
            return forward;

        }



        /// <summary>
        /// Shows the constructions form with the units flag. Only its forward result comes back
        /// through this class; nothing it edits is returned here.
        /// </summary>
        private bool call2()
        {

            Form2 h = new Form2();

            h.SetData(si);

            h.ShowDialog();

            return h.forward;

        }



        /// <summary>
        /// Window counterpart of call2: Form6 receives only si, and the caller learns only which
        /// way the user left it.
        /// </summary>
        private bool call6()
        {

            Form6 h = new Form6();

            h.SetData(si);

            h.ShowDialog();

            return h.forward;

        }



        /// <summary>
        /// Reads the first 20 lines of the embedded resource
        /// WindowsFormsApplication1.Buildingloads.txt into a new rbdata. Each line is split on
        /// tabs; the first cell becomes title[row] and each later cell is parsed by dd into
        /// matrix[row, column]. For a line holding A, 5 and 7 separated by tabs, title is A,
        /// matrix[row, 1] is 5 and matrix[row, 2] is 7.
        /// </summary>
        private rbdata readinbdata()
        {
            rbdata thecv = new rbdata();

            // GetManifestResourceStream returns null when no resource has that name, and the
            // StreamReader constructor then throws ArgumentNullException, so the table must stay
            // embedded under exactly this name.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("WindowsFormsApplication1.Buildingloads.txt")))
            {
                int column = 0;

                for (int row = 0; row < 20; row++)
                {
                    // ReadLine returns null past the end of the text, so a resource with fewer
                    // than 20 lines throws here. RemoveEmptyEntries drops the empty field between
                    // two adjacent tabs, so a blank field shifts later values one column left
                    // instead of leaving a gap.
                    string[] cells = reader.ReadLine().Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                    column = 0;

                    foreach (string cell in cells)
                    {
                        // A cell holding only spaces is not stored but still counts as a column,
                        // because column is incremented outside this test.
                        if (cell.Trim() != "" && cell.Trim() != " ")
                        {
                            if (column == 0)
                            {
                                thecv.title[row] = cell;
                            }
                            else
                            {
                                thecv.matrix[row, column] = dd.doubleoutput(cell);
                            }
                        }
                        column++;
                    }

                    // Columns 6, 7 and 8 are set to the same three constants on every row,
                    // replacing whatever the file held there.
                    thecv.matrix[row, 6] = 2.5;
                    thecv.matrix[row, 7] = 0.3;
                    thecv.matrix[row, 8] = 0.5;
                }
            }

            return thecv;
        }



        /// <summary>
        /// Records whether callsimplebuildingform regenerated the building, for getnewgen and the
        /// public field.
        /// </summary>
        private void setchangeparameter(bool input)
        {

            if (input == true)
            {
                newgeneration = true;
            }
            else
            {
                newgeneration = false;
            }
        }



        /// <summary>
        /// Runs the building form and, when it reports a change, rebuilds geometry and default
        /// internal loads. Types 0 to 3 generate the shape in zbg.zonetype; types 4 and 5 generate
        /// one rectangular zone. Thermostats are rebuilt on every call, and the per-zone slots from
        /// nzones up are cleared. The return is the form's forward flag, except that generation and
        /// simple mode return false.
        /// </summary>
        private bool callsimplebuildingform(ref EnergyPlusLibrary.EPsimplebuilding input, ref EnergyPlusLibrary.EPBuilding input2, ref EnergyPlusLibrary.fivezonebuilding fivezone, ref EnergyPlusLibrary.RectangleSingleZone singlezone, ref EnergyPlusLibrary.EPbuildingloads bloads, ref string[] zonenames, ref int nzones, bool generation, ref double[] zoneareas, ref EnergyPlusLibrary.EPInfiltration[] infiltrations, ref double[] zoneextsurfaceareas, ref double[] zonevolumes, ref EnergyPlusLibrary.zonebasicgeometry zbg, ref EnergyPlusLibrary.buildingchoice rbc, ref EnergyPlusLibrary.complianceobject compliance, ref EnergyPlusLibrary.EPTemplateThermostat[] tstats)
        {

            // change decides whether anything is regenerated below; forwardsvalue is what this
            // wizard step returns to sequence1 or sequence1b.
            bool change;
            bool forwardsvalue;

            SimpleBuildingForm h = new SimpleBuildingForm();

            // SetData runs in both modes. In generation mode the Get calls below run without
            // ShowDialog, so they return whatever the form holds after SetData alone.
            h.SetData(input, input2, si, zbg, compliance);

            if (generation == false)
            {

                h.ShowDialog();

                // The form's results replace the caller's simple building, building, zone geometry
                // and compliance objects through the ref parameters.
                input = h.GetData();
                input2 = h.GetData2();

                zbg = h.GetData3();
                compliance = h.GetData4();

                // When Getchange returns false, geometry and loads are left as they are and
                // newgeneration is cleared; thermostats and the clearing past nzones still run.
                change = h.Getchange();

                if (simple)
                {
                    forwardsvalue = false;
                }
                else
                {
                    forwardsvalue = h.forward;
                }
            }
            else
            {
                // Generation mode returns false so sequence1 stops after this step. Compliance is
                // not read back on this path, and change is forced true so the default building is
                // always built.
                forwardsvalue = false;
                input = h.GetData();
                input2 = h.GetData2();
                zbg = h.GetData3();
                change = true;
            }



            if (change == true)
            {
                setchangeparameter(true);

                double[] topass = new double[100];

                // generate returns one array whose index layout depends on zonetype: 2 gives the
                // L-shape layout, 3 the T-shape layout, and any other value the rectangular layout
                // read by the five-zone and single-zone branches below. The 100-element array
                // allocated first is replaced by this return.
                topass = generate(input, zbg.zonetype);
                
                // Types 0 to 3 get a multi-zone shape and per-zone default loads drawn from the
                // embedded table; types 4 and 5 are handled by the blocks after this one.
                if (input.buildingtype < 4)
                {

                    // Five-zone parameters from the rectangular layout: index 0 (short side) as
                    // length, 1 (long side) as width, 2 (floor height) as height, 3 (perimeter
                    // strip depth) as ext. Each storey up to the third gets identical values.
                    if (zbg.zonetype == 0)
                    {

                        fivezone.nstories = System.Convert.ToInt32(input.nstoreys);


                        // A new floor parameter object is created for each storey, replacing any
                        // earlier one together with its values.
                        fivezone.fp[0] = new EnergyPlusLibrary.floorparms();
                        fivezone.fp[0].length = topass[0];
                        fivezone.fp[0].width = topass[1];
                        fivezone.fp[0].height = topass[2];
                        fivezone.fp[0].ext = topass[3];
                        // Plenum and basement heights start at 0. call93nodisplay turns return
                        // plenums and basements on only for positive heights coming back from its
                        // form.
                        fivezone.fp[0].pheight = 0;
                        fivezone.fp[0].bheight = 0;
                        // All four window slots get the count from index 22 and the height from
                        // 23. Slots 0 and 1 take the width at 24, derived from the short side, and
                        // slots 2 and 3 the width at 25, from the long side. For an office of 1000
                        // per storey with equal ratios, the count is 4, the height 2.13 and both
                        // widths 3.95.
                        for (int x = 0; x < 4; x++)
                        {
                            fivezone.fp[0].windown[x] = System.Convert.ToInt32(topass[22]);
                            fivezone.fp[0].windowheight[x] = topass[23];
                        }
                        fivezone.fp[0].windowwidth[0] = topass[24];
                        fivezone.fp[0].windowwidth[1] = topass[24];
                        fivezone.fp[0].windowwidth[2] = topass[25];
                        fivezone.fp[0].windowwidth[3] = topass[25];

                        // Storeys 2 and 3 repeat the first storey's values; at most three floor
                        // parameter sets are filled, whatever the storey count.
                        if (input.nstoreys >= 2)
                        {
                            fivezone.fp[1] = new EnergyPlusLibrary.floorparms();
                            fivezone.fp[1].length = topass[0];
                            fivezone.fp[1].width = topass[1];
                            fivezone.fp[1].height = topass[2];
                            fivezone.fp[1].ext = topass[3];
                            fivezone.fp[1].pheight = 0;
                            fivezone.fp[1].bheight = 0;
                            for (int x = 0; x < 4; x++)
                            {
                                fivezone.fp[1].windown[x] = System.Convert.ToInt32(topass[22]);
                                fivezone.fp[1].windowheight[x] = topass[23];
                            }
                            fivezone.fp[1].windowwidth[0] = topass[24];
                            fivezone.fp[1].windowwidth[1] = topass[24];
                            fivezone.fp[1].windowwidth[2] = topass[25];
                            fivezone.fp[1].windowwidth[3] = topass[25];
                        }

                        if (input.nstoreys >= 3)
                        {
                            fivezone.fp[2] = new EnergyPlusLibrary.floorparms();
                            fivezone.fp[2].length = topass[0];
                            fivezone.fp[2].width = topass[1];
                            fivezone.fp[2].height = topass[2];
                            fivezone.fp[2].ext = topass[3];
                            fivezone.fp[2].pheight = 0;
                            fivezone.fp[2].bheight = 0;
                            for (int x = 0; x < 4; x++)
                            {
                                fivezone.fp[2].windown[x] = System.Convert.ToInt32(topass[22]);
                                fivezone.fp[2].windowheight[x] = topass[23];
                            }
                            fivezone.fp[2].windowwidth[0] = topass[24];
                            fivezone.fp[2].windowwidth[1] = topass[24];
                            fivezone.fp[2].windowwidth[2] = topass[25];
                            fivezone.fp[2].windowwidth[3] = topass[25];
                        }

                        // Builds the five-zone building without a dialog from these parameters and
                        // refills zone names, count, areas, exterior areas and volumes, which the
                        // load loops below index by nzones.
                        call93nodisplay(ref fivezone, ref zonenames, ref nzones, ref zoneareas, ref zoneextsurfaceareas, ref zonevolumes);


                    }



                    // L-shape parameters from generate: index 0 short side, 1 long side, 2 and 3
                    // the arm sizes (half the long side and half the short side), 4 floor height,
                    // 5 perimeter strip depth.
                    if (zbg.zonetype == 2)
                    {
                        rbc.lsb.nstories = System.Convert.ToInt32(input.nstoreys);

                        rbc.lsb.fp[0] = new EnergyPlusLibrary.lshapefloorparms();
                        rbc.lsb.fp[0].length = topass[0];
                        rbc.lsb.fp[0].width = topass[1];
                        rbc.lsb.fp[0].end1 = topass[2];
                        rbc.lsb.fp[0].end2 = topass[3];
                        rbc.lsb.fp[0].height = topass[4];
                        rbc.lsb.fp[0].ext = topass[5];
                        // As for the five-zone shape, plenum and basement heights start at 0, so
                        // the headless rebuild adds neither unless its form returns a positive
                        // height.
                        rbc.lsb.fp[0].pheight = 0;
                        rbc.lsb.fp[0].bheight = 0;
                        // Window counts: slots 0 and 5 take index 37 (4 for types 0, 1 and 3) and
                        // slots 1 to 4 take index 38 (2 for those types). Retail, type 2, gives 0
                        // in both. Each of the six slots gets its own width from indices 40 to 45.
                        rbc.lsb.fp[0].windown[0] = System.Convert.ToInt32(topass[37]);
                        rbc.lsb.fp[0].windown[5] = System.Convert.ToInt32(topass[37]);
                        rbc.lsb.fp[0].windown[1] = System.Convert.ToInt32(topass[38]);
                        rbc.lsb.fp[0].windown[2] = System.Convert.ToInt32(topass[38]);
                        rbc.lsb.fp[0].windown[3] = System.Convert.ToInt32(topass[38]);
                        rbc.lsb.fp[0].windown[4] = System.Convert.ToInt32(topass[38]);
                        for (int x = 0; x < 6; x++)
                        {
                            rbc.lsb.fp[0].windowheight[x] = topass[39];
                        }
                        rbc.lsb.fp[0].windowwidth[0] = topass[40];
                        rbc.lsb.fp[0].windowwidth[1] = topass[41];
                        rbc.lsb.fp[0].windowwidth[2] = topass[42];
                        rbc.lsb.fp[0].windowwidth[3] = topass[43];
                        rbc.lsb.fp[0].windowwidth[4] = topass[44];
                        rbc.lsb.fp[0].windowwidth[5] = topass[45];

                        // The second storey receives exactly the first storey's L parameters; the
                        // third storey below does the same.
                        if (input.nstoreys >= 2)
                        {
                            rbc.lsb.fp[1] = new EnergyPlusLibrary.lshapefloorparms();
                            rbc.lsb.fp[1].length = topass[0];
                            rbc.lsb.fp[1].width = topass[1];
                            rbc.lsb.fp[1].end1 = topass[2];
                            rbc.lsb.fp[1].end2 = topass[3];
                            rbc.lsb.fp[1].height = topass[4];
                            rbc.lsb.fp[1].ext = topass[5];
                            rbc.lsb.fp[1].pheight = 0;
                            rbc.lsb.fp[1].bheight = 0;
                            rbc.lsb.fp[1].windown[0] = System.Convert.ToInt32(topass[37]);
                            rbc.lsb.fp[1].windown[5] = System.Convert.ToInt32(topass[37]);
                            rbc.lsb.fp[1].windown[1] = System.Convert.ToInt32(topass[38]);
                            rbc.lsb.fp[1].windown[2] = System.Convert.ToInt32(topass[38]);
                            rbc.lsb.fp[1].windown[3] = System.Convert.ToInt32(topass[38]);
                            rbc.lsb.fp[1].windown[4] = System.Convert.ToInt32(topass[38]);
                            for (int x = 0; x < 6; x++)
                            {
                                rbc.lsb.fp[1].windowheight[x] = topass[39];
                            }
                            rbc.lsb.fp[1].windowwidth[0] = topass[40];
                            rbc.lsb.fp[1].windowwidth[1] = topass[41];
                            rbc.lsb.fp[1].windowwidth[2] = topass[42];
                            rbc.lsb.fp[1].windowwidth[3] = topass[43];
                            rbc.lsb.fp[1].windowwidth[4] = topass[44];
                            rbc.lsb.fp[1].windowwidth[5] = topass[45];
                        }
                        if (input.nstoreys >= 3)
                        {
                            rbc.lsb.fp[2] = new EnergyPlusLibrary.lshapefloorparms();
                            rbc.lsb.fp[2].length = topass[0];
                            rbc.lsb.fp[2].width = topass[1];
                            rbc.lsb.fp[2].end1 = topass[2];
                            rbc.lsb.fp[2].end2 = topass[3];
                            rbc.lsb.fp[2].height = topass[4];
                            rbc.lsb.fp[2].ext = topass[5];
                            rbc.lsb.fp[2].pheight = 0;
                            rbc.lsb.fp[2].bheight = 0;
                            rbc.lsb.fp[2].windown[0] = System.Convert.ToInt32(topass[37]);
                            rbc.lsb.fp[2].windown[5] = System.Convert.ToInt32(topass[37]);
                            rbc.lsb.fp[2].windown[1] = System.Convert.ToInt32(topass[38]);
                            rbc.lsb.fp[2].windown[2] = System.Convert.ToInt32(topass[38]);
                            rbc.lsb.fp[2].windown[3] = System.Convert.ToInt32(topass[38]);
                            rbc.lsb.fp[2].windown[4] = System.Convert.ToInt32(topass[38]);
                            for (int x = 0; x < 6; x++)
                            {
                                rbc.lsb.fp[2].windowheight[x] = topass[39];
                            }
                            rbc.lsb.fp[2].windowwidth[0] = topass[40];
                            rbc.lsb.fp[2].windowwidth[1] = topass[41];
                            rbc.lsb.fp[2].windowwidth[2] = topass[42];
                            rbc.lsb.fp[2].windowwidth[3] = topass[43];
                            rbc.lsb.fp[2].windowwidth[4] = topass[44];
                            rbc.lsb.fp[2].windowwidth[5] = topass[45];
                        }

                        // Rebuilds the L-shaped building without a dialog, using the storey count
                        // set just above, and refills the zone arrays that the default loads are
                        // keyed on.
                        call149nodisplay(ref rbc.lsb, ref zonenames, ref nzones, ref zoneareas, ref zoneextsurfaceareas, ref zonevolumes);


                    }



                    // nf limits the number of floor parameter sets to between one and three: a
                    // storey count of 0 still builds one set, and 5 builds three.
                    if (zbg.zonetype == 3)
                    {
                        int nf = 1;
                        if (input.nstoreys >= 1)
                        {
                            nf = 1;
                        }
                        if (input.nstoreys >= 2)
                        {
                            nf = 2;
                        }
                        if (input.nstoreys >= 3)
                        {
                            nf = 3;
                        }

                        rbc.tsb.nstories = System.Convert.ToInt32(input.nstoreys);
                        for (int x = 0; x < nf; x++)
                        {
                            // T-shape parameters from generate: 0 short side, 1 long side, 2 end1
                            // (a third of the short side), 3 end2 (a third of the long side), 4
                            // offset (equal to end1), 5 floor height, 6 perimeter strip depth.
                            rbc.tsb.fp[x] = new EnergyPlusLibrary.tshapefloorparms();
                            rbc.tsb.fp[x].length = topass[0];
                            rbc.tsb.fp[x].width = topass[1];
                            rbc.tsb.fp[x].end1 = topass[2];
                            rbc.tsb.fp[x].end2 = topass[3];
                            rbc.tsb.fp[x].offset = topass[4];
                            rbc.tsb.fp[x].height = topass[5];
                            rbc.tsb.fp[x].ext = topass[6];
                            // Plenum and basement heights start at 0 here too, for the same reason
                            // as in the other shapes.
                            rbc.tsb.fp[x].pheight = 0;
                            rbc.tsb.fp[x].bheight = 0;
                            // Window counts come from three indices: 47 (3 for non-retail types)
                            // for slot 4, 49 (2) for slots 1 and 7, and 48 (1) for the other five
                            // slots; retail gives 0 for all. All slots share the height at 50, and
                            // widths run from index 51 in slot order.
                            rbc.tsb.fp[x].windown[0] = System.Convert.ToInt32(topass[48]);
                            rbc.tsb.fp[x].windown[1] = System.Convert.ToInt32(topass[49]);
                            rbc.tsb.fp[x].windown[2] = System.Convert.ToInt32(topass[48]);
                            rbc.tsb.fp[x].windown[3] = System.Convert.ToInt32(topass[48]);
                            rbc.tsb.fp[x].windown[4] = System.Convert.ToInt32(topass[47]);
                            rbc.tsb.fp[x].windown[5] = System.Convert.ToInt32(topass[48]);
                            rbc.tsb.fp[x].windown[6] = System.Convert.ToInt32(topass[48]);
                            rbc.tsb.fp[x].windown[7] = System.Convert.ToInt32(topass[49]);
                            for (int y = 0; y < 8; y++)
                            {
                                rbc.tsb.fp[x].windowheight[y] = topass[50];
                                rbc.tsb.fp[x].windowwidth[y] = topass[y + 51];
                            }
                        }

                        // Rebuilds the T-shaped building without a dialog and refills the zone
                        // arrays from the library's area functions.
                        call152nodisplay(ref rbc.tsb, ref zonenames, ref nzones, ref zoneareas, ref zoneextsurfaceareas, ref zonevolumes);


                    }





                    // Defaults cover every zone counted by the geometry step, including any
                    // basement and plenum zones it appended. Each zone gets one people, one
                    // lighting and one electric load.
                    for (int x = 0; x < nzones; x++)
                    {
                        bloads.npeopleloads[x] = 1;
                        bloads.nlightloads[x] = 1;
                        bloads.nelectricloads[x] = 1;
                    }


                    rbdata thecv;


                    thecv = new rbdata();
                    // The table is read from the embedded resource on every call. Its row is
                    // chosen by buildingtype: 3 for type 0, 17 for type 1, 9 for type 2 and 15 for
                    // type 3.
                    thecv = readinbdata();

                  

                    for (int x = 0; x < nzones; x++)
                    {
                        // Only the first load slot of each zone is filled; its name is the zone
                        // name followed by Occupancy 1.
                        bloads.Peopleloads[x, 0] = new EnergyPlusLibrary.EPpeople();

                        bloads.Peopleloads[x, 0].Zonename = zonenames[x];
                        System.Text.StringBuilder sttop = new System.Text.StringBuilder();
                        sttop.Append(zonenames[x]);
                        sttop.Append(" Occupancy ");
                        sttop.Append(1);
                        bloads.Peopleloads[x, 0].name = sttop.ToString();

                        if (input.buildingtype == 0)
                        {
                            bloads.Peopleloads[x, 0].peopleschedulename = "Default Office Occupancy";
                            // Column 1 of the type's row is divided by 100 to give people per
                            // area, so a table value of 5 gives 0.05.
                            bloads.Peopleloads[x, 0].npeopleperarea = thecv.matrix[3, 1] / 100;
                        }
                        else
                            if (input.buildingtype == 1)
                            {

                                bloads.Peopleloads[x, 0].peopleschedulename = "Default School Occupancy";
                                bloads.Peopleloads[x, 0].npeopleperarea = thecv.matrix[17, 1] / 100;
                            }
                            else
                                if (input.buildingtype == 2)
                                {

                                    bloads.Peopleloads[x, 0].peopleschedulename = "Default Retail Occupancy";
                                    bloads.Peopleloads[x, 0].npeopleperarea = thecv.matrix[9, 1] / 100;
                                }
                                else
                                    if (input.buildingtype == 3)
                                    {

                                        bloads.Peopleloads[x, 0].peopleschedulename = "Default Hospital Occupancy";
                                        bloads.Peopleloads[x, 0].npeopleperarea = thecv.matrix[15, 1] / 100;
                                    }

                        // The remaining people settings are the same for every building type.
                        bloads.Peopleloads[x, 0].peoplecalc = 1;
                        bloads.Peopleloads[x, 0].activityschedule = "Seated very light work**";
                        bloads.Peopleloads[x, 0].radiantfraction = .6;
                        bloads.Peopleloads[x, 0].sensiblefraction = .61;
                    }



                    for (int x = 0; x < nzones; x++)
                    {

                        bloads.Lightloads[x, 0] = new EnergyPlusLibrary.EPlights();
                        bloads.Lightloads[x, 0].Zonename = zonenames[x];
                        System.Text.StringBuilder sttop = new System.Text.StringBuilder();
                        sttop.Append(zonenames[x]);
                        sttop.Append(" Lighting ");
                        sttop.Append(1);
                        bloads.Lightloads[x, 0].name = sttop.ToString();
                        bloads.Lightloads[x, 0].lightingcalc = 1;

                        if (input.buildingtype == 0)
                        {
                            // Lighting power per area is taken from column 4 of the type's row
                            // without scaling.
                            bloads.Lightloads[x, 0].wattsperarea = thecv.matrix[3, 4];
                            bloads.Lightloads[x, 0].schedulename = "Default Office Lighting";
                        }
                        else
                            if (input.buildingtype == 1)
                            {
                                bloads.Lightloads[x, 0].wattsperarea = thecv.matrix[17, 4];
                                bloads.Lightloads[x, 0].schedulename = "Default School Lighting";
                            }
                            else
                                if (input.buildingtype == 2)
                                {
                                    bloads.Lightloads[x, 0].wattsperarea = thecv.matrix[9, 4];
                                    bloads.Lightloads[x, 0].schedulename = "Default Retail Lighting";
                                }
                                else
                                    if (input.buildingtype == 3)
                                    {
                                        bloads.Lightloads[x, 0].wattsperarea = thecv.matrix[15, 4];
                                        bloads.Lightloads[x, 0].schedulename = "Default Hospital Lighting";
                                    }

                        bloads.Lightloads[x, 0].luminarytype = 0;
                        bloads.Lightloads[x, 0].returnairfraction = 0.25;
                        bloads.Lightloads[x, 0].fractionradiant = 0.00;
                        bloads.Lightloads[x, 0].fractionvisible = 0.00;
                        bloads.Lightloads[x, 0].fractionreplaceable = 0.00;
                        bloads.Lightloads[x, 0].EndUsesubcategory = "";
                    }



                    for (int x = 0; x < nzones; x++)
                    {

                        bloads.Electricloads[x, 0] = new EnergyPlusLibrary.EPGeneralLoad();
                        bloads.Electricloads[x, 0].Zonename = zonenames[x];

                        System.Text.StringBuilder sttop = new System.Text.StringBuilder();
                        sttop.Append(zonenames[x]);
                        sttop.Append(" Electric ");
                        sttop.Append(1);
                        bloads.Electricloads[x, 0].name = sttop.ToString();
                        if (input.buildingtype == 0)
                        {
                            // Equipment power per area comes from column 2 of the same row, also
                            // unscaled.
                            bloads.Electricloads[x, 0].wattsperarea = thecv.matrix[3, 2];
                            bloads.Electricloads[x, 0].schedulename = "Default Office Equipment";
                        }
                        else
                            if (input.buildingtype == 1)
                            {

                                bloads.Electricloads[x, 0].wattsperarea = thecv.matrix[17, 2];
                                bloads.Electricloads[x, 0].schedulename = "Default School Equipment";
                            }
                            else
                                if (input.buildingtype == 2)
                                {

                                    bloads.Electricloads[x, 0].wattsperarea = thecv.matrix[9, 2];
                                    bloads.Electricloads[x, 0].schedulename = "Default Retail Equipment";
                                }
                                else
                                    if (input.buildingtype == 3)
                                    {

                                        bloads.Electricloads[x, 0].wattsperarea = thecv.matrix[15, 2];
                                        bloads.Electricloads[x, 0].schedulename = "Default Hospital Equipment";
                                    }

                        bloads.Electricloads[x, 0].calcmethod = 1;


                        bloads.Electricloads[x, 0].fractionradiant = 0.00;
                        bloads.Electricloads[x, 0].fractionlatent = 0.00;
                        bloads.Electricloads[x, 0].fractionlost = 0.00;
                    }

                    for (int x = 0; x < nzones; x++)
                    {
                        // Internal mass surface area is twice the zone floor area; a zone of area
                        // 64 gets 128.
                        bloads.internalmasses[x] = new EnergyPlusLibrary.EPInternalMass();
                        bloads.internalmasses[x].ZoneName = zonenames[x];
                        bloads.ninternalmasses[x] = 1;
                        System.Text.StringBuilder sttop = new System.Text.StringBuilder();
                        sttop.Append(zonenames[x]);
                        sttop.Append(" Internal Mass");
                        bloads.internalmasses[x].name = sttop.ToString();
                        bloads.internalmasses[x].ConstructionName = "Light Furnishings";
                        bloads.internalmasses[x].surfacearea = zoneareas[x] * 2;
                    }


                    for (int x = 0; x < nzones; x++)
                    {
                        // Infiltration objects receive only a zone, a name and a schedule chosen
                        // by building type; no rate is set in this class.
                        infiltrations[x] = new EnergyPlusLibrary.EPInfiltration();
                        infiltrations[x].zonename = zonenames[x];
                        System.Text.StringBuilder sttop = new System.Text.StringBuilder();
                        sttop.Append(zonenames[x]);
                        sttop.Append(" Infiltration");
                        infiltrations[x].name = sttop.ToString();

                        if (input.buildingtype == 0)
                        {
                            infiltrations[x].schedulename = "Default Office Infiltration";
                        }
                        else
                            if (input.buildingtype == 1)
                            {
                                infiltrations[x].schedulename = "Default School Infiltration";
                            }
                            else
                                if (input.buildingtype == 2)
                                {
                                    infiltrations[x].schedulename = "Default Retail Infiltration";
                                }
                                else
                                    if (input.buildingtype == 3)
                                    {
                                        infiltrations[x].schedulename = "Default Hospital Infiltration";
                                    }
                    }
                }



                // Type 4: a single rectangular zone with office defaults. With zonetype 0 or 1 the
                // rectangular layout applies, so length is the short side, width the long side and
                // height index 2, the floor height. Windows follow the five-zone pattern.
                if (input.buildingtype == 4)
                {

                    singlezone.length = topass[0];
                    singlezone.height = topass[2];
                    singlezone.width = topass[1];



                    for (int x = 0; x < 4; x++)
                    {
                        singlezone.windown[x] = System.Convert.ToInt32(topass[22]);
                        singlezone.windowheight[x] = topass[23];
                    }
                    singlezone.windowwidth[0] = topass[24];
                    singlezone.windowwidth[1] = topass[24];
                    singlezone.windowwidth[2] = topass[25];
                    singlezone.windowwidth[3] = topass[25];



                    // Runs the single-zone form without a dialog, so zonenames[0] and the area
                    // arrays describe the rectangle just set and nzones becomes 1.
                    call51nodisplay(ref singlezone, ref zonenames, ref nzones, ref zoneareas, ref zoneextsurfaceareas, ref zonevolumes);


                    rbdata thecv;


                    thecv = new rbdata();
                    thecv = readinbdata();

                    // One load of each kind goes in slot 0. Type 4 always uses the office
                    // schedules and the office row of the table.
                    bloads.npeopleloads[0] = 1;
                    bloads.nlightloads[0] = 1;
                    bloads.nelectricloads[0] = 1;


                    bloads.Peopleloads[0, 0] = new EnergyPlusLibrary.EPpeople();
                    // In the rectangular layout index 4 is walls[0]. For types 4 and 5 the
                    // perimeter depth is 0, so that value is the whole storey area times 0.108,
                    // and rounding turns it into a head count: 1000 per storey gives 108.
                    bloads.Peopleloads[0, 0].npeople = Math.Round(topass[4]);
                    bloads.Peopleloads[0, 0].Zonename = zonenames[0];
                    System.Text.StringBuilder sttop = new System.Text.StringBuilder();
                    sttop.Append(zonenames[0]);
                    sttop.Append(" Occupancy ");
                    sttop.Append(1);
                    bloads.Peopleloads[0, 0].name = sttop.ToString();
                    bloads.Peopleloads[0, 0].peopleschedulename = "Default Office Occupancy";

                    bloads.Peopleloads[0, 0].peoplecalc = 1;
                    // People per area is also set from the office row, alongside the rounded count
                    // above.
                    bloads.Peopleloads[0, 0].npeopleperarea = thecv.matrix[3, 1] / 100;
                    bloads.Peopleloads[0, 0].activityschedule = "Seated very light work**";
                    bloads.Peopleloads[0, 0].radiantfraction = .6;
                    bloads.Peopleloads[0, 0].sensiblefraction = .61;


                    bloads.Lightloads[0, 0] = new EnergyPlusLibrary.EPlights();
                    bloads.Lightloads[0, 0].Zonename = zonenames[0];
                    System.Text.StringBuilder lightingNameBuilder = new System.Text.StringBuilder();
                    lightingNameBuilder.Append(zonenames[0]);
                    lightingNameBuilder.Append(" Lighting ");
                    lightingNameBuilder.Append(1);
                    bloads.Lightloads[0, 0].name = lightingNameBuilder.ToString();
                    bloads.Lightloads[0, 0].wattsperarea = thecv.matrix[3, 4];
                    bloads.Lightloads[0, 0].schedulename = "Default Office Lighting";
                    bloads.Lightloads[0, 0].lightingcalc = 1;
                    bloads.Lightloads[0, 0].luminarytype = 0;
                    bloads.Lightloads[0, 0].returnairfraction = 0.25;
                    bloads.Lightloads[0, 0].fractionradiant = 0.00;
                    bloads.Lightloads[0, 0].fractionvisible = 0.00;
                    bloads.Lightloads[0, 0].fractionreplaceable = 0.00;
                    bloads.Lightloads[0, 0].EndUsesubcategory = "";

                    bloads.Electricloads[0, 0] = new EnergyPlusLibrary.EPGeneralLoad();
                    bloads.Electricloads[0, 0].Zonename = zonenames[0];
                    System.Text.StringBuilder electricNameBuilder = new System.Text.StringBuilder();
                    electricNameBuilder.Append(zonenames[0]);
                    electricNameBuilder.Append(" Electric ");
                    electricNameBuilder.Append(1);
                    bloads.Electricloads[0, 0].name = electricNameBuilder.ToString();
                    bloads.Electricloads[0, 0].wattsperarea = thecv.matrix[3, 2];
                    bloads.Electricloads[0, 0].schedulename = "Default Office Equipment";
                    bloads.Electricloads[0, 0].calcmethod = 1;

                    bloads.Electricloads[0, 0].fractionradiant = 0.00;
                    bloads.Electricloads[0, 0].fractionlatent = 0.00;
                    bloads.Electricloads[0, 0].fractionlost = 0.00;

                    bloads.internalmasses[0] = new EnergyPlusLibrary.EPInternalMass();
                    bloads.internalmasses[0].ZoneName = zonenames[0];
                    bloads.ninternalmasses[0] = 1;

                    System.Text.StringBuilder massNameBuilder = new System.Text.StringBuilder();
                    massNameBuilder.Append(zonenames[0]);
                    massNameBuilder.Append(" Internal Mass");
                    bloads.internalmasses[0].name = massNameBuilder.ToString();
                    bloads.internalmasses[0].ConstructionName = "Light Furnishings";
                    // Internal mass area is twice the rectangle's floor area, taken from the
                    // single-zone parameters rather than from zoneareas.
                    bloads.internalmasses[0].surfacearea = singlezone.length * singlezone.width * 2.00;


                    infiltrations[0] = new EnergyPlusLibrary.EPInfiltration();
                    infiltrations[0].zonename = zonenames[0];
                    System.Text.StringBuilder infiltrationNameBuilder = new System.Text.StringBuilder();
                    infiltrationNameBuilder.Append(zonenames[0]);
                    infiltrationNameBuilder.Append(" Infiltration");
                    infiltrations[0].name = infiltrationNameBuilder.ToString();
                    infiltrations[0].schedulename = "Default Office Infiltration";
                }





                // Type 5: the same rectangle and window setup as type 4, but generate gives it no
                // windows, and it receives no default loads.
                if (input.buildingtype == 5)
                {

                    singlezone.length = topass[0];
                    singlezone.height = topass[2];
                    singlezone.width = topass[1];



                    for (int x = 0; x < 4; x++)
                    {
                        singlezone.windown[x] = System.Convert.ToInt32(topass[22]);
                        singlezone.windowheight[x] = topass[23];
                    }
                    singlezone.windowwidth[0] = topass[24];
                    singlezone.windowwidth[1] = topass[24];
                    singlezone.windowwidth[2] = topass[25];
                    singlezone.windowwidth[3] = topass[25];



                    call51nodisplay(ref singlezone, ref zonenames, ref nzones, ref zoneareas, ref zoneextsurfaceareas, ref zonevolumes);


                    rbdata thecv;


                    thecv = new rbdata();
                    thecv = readinbdata();

                    // Zeroes every load count for zone 0 and removes its infiltration, so the zone
                    // has no people, lighting, equipment, internal mass or infiltration.
                    bloads.npeopleloads[0] = 0;
                    bloads.nlightloads[0] = 0;
                    bloads.nelectricloads[0] = 0;
                    bloads.ninternalmasses[0] = 0;
                    infiltrations[0] = null;
                }

            }
            else
            {
                setchangeparameter(false);
            }

            // Single-zone types force zonetype 1 whether or not anything changed, so sequence1
            // later opens the single-zone form at step 6 instead of a multi-zone editor.
            if (input.buildingtype == 4 | input.buildingtype == 5)
            {
                zbg.zonetype = 1;
            }



            // Thermostats are rebuilt for zones 0 to nzones - 1 on every call, even when nothing
            // changed. Office schedules are the default, and types 0 and 4 keep them.
            for (int zu = 0; zu < nzones; zu++)
            {
                tstats[zu] = new EnergyPlusLibrary.EPTemplateThermostat();
                tstats[zu].name = zonenames[zu] + " Thermostat";

                tstats[zu].coolingsetpoinschedule = "Default Office Cooling";
                tstats[zu].heatingsetpointschedule = "Default Office Heating";

                if (input.buildingtype == 1)
                {
                    tstats[zu].coolingsetpoinschedule = "Default School Cooling";
                    tstats[zu].heatingsetpointschedule = "Default School Heating";
                }
                else if (input.buildingtype == 2)
                {
                    tstats[zu].coolingsetpoinschedule = "Default Retail Cooling";
                    tstats[zu].heatingsetpointschedule = "Default Retail Heating";
                }
                else if (input.buildingtype == 3)
                {
                    tstats[zu].coolingsetpoinschedule = "Default Hospital Cooling";
                    tstats[zu].heatingsetpointschedule = "Default Hospital Heating";
                }
                else if (input.buildingtype == 5)
                {
                    // Type 5 clears both schedule names and uses a constant 23.3 for the heating
                    // and cooling setpoints alike.
                    tstats[zu].coolingsetpoinschedule = "";
                    tstats[zu].heatingsetpointschedule = "";
                    tstats[zu].constantcoolingsetpoint = 23.3;
                    tstats[zu].constantheatingsetpoint = 23.3;
                }
            }

            // tstats must have at least 100 slots, since every entry from nzones to 99 is set to
            // null.
            for (int zu = nzones; zu < 100; zu = zu + 1)
            {
                tstats[zu] = null;
            }


            // Clears infiltration and all nine load kinds for zones nzones to 29, ten load slots
            // each, and zeroes their counts, so objects from an earlier, larger building do not
            // survive. The arrays must hold at least 30 zones and 10 loads per zone. For nzones of
            // 30 or more nothing is cleared.
            for (int zu = nzones; zu < 30; zu = zu + 1)
            {
                infiltrations[zu] = null;

                for (int d = 0; d < 10; d++)
                {

                    bloads.Baseboardloads[zu, d] = null;
                    bloads.Electricloads[zu, d] = null;
                    bloads.GasEquiploads[zu, d] = null;
                    bloads.HotWaterloads[zu, d] = null;
                    bloads.internalmasses[zu] = null;
                    bloads.Lightloads[zu, d] = null;
                    bloads.Otherloads[zu, d] = null;
                    bloads.Peopleloads[zu, d] = null;
                    bloads.Steamloads[zu, d] = null;

                    bloads.nbaseboardloads[zu] = 0;
                    bloads.nelectricloads[zu] = 0;
                    bloads.ngasequiploads[zu] = 0;
                    bloads.nhotwaterloads[zu] = 0;
                    bloads.ninternalmasses[zu] = 0;
                    bloads.nlightloads[zu] = 0;
                    bloads.notherloads[zu] = 0;
                    bloads.npeopleloads[zu] = 0;
                    bloads.nsteamloads[zu] = 0;
                }
            }

            return forwardsvalue;

        }





        /// <summary>
        /// Derives the building plan from input.sqft, input.nstoreys and the two side ratios, then
        /// packs dimensions, scaled per-storey zone areas, window counts, heights and widths into a
        /// 100-element array. bldghape selects the shape (2 L, 3 T, anything else a rectangle) and
        /// with it the index layout. input.buildingtype indexes six-entry tables, so it must lie
        /// between 0 and 5.
        /// </summary>
        private double[] generate(EnergyPlusLibrary.EPsimplebuilding input, int bldghape)
        {

            double[] pcc;


            // Per-type multiplier applied to each area stored in the walls arrays: 0.108 for types
            // 0, 1, 2 and 4, 0.216 for type 3, and 0 for type 5.
            pcc = new double[] { .108, .108, .108, .216, .108, 0.00 };
            // Heights in feet per building type, converted below. The roof value becomes rightend,
            // the perimeter strip depth, so types 4 and 5, with 0, get no perimeter strip.
            double[] roofheightmetric = new double[] { 12.00, 12.00, 12.00, 12.00, 0.00, 0.00 };
            double[] floorheightmetric = new double[] { 14.00, 14.00, 14.00, 14.00, 14.00, 14.00 };

            // Two per-type factors that this method only scales and stores at the end of each
            // layout.
            double[] leavewindowsamestorylevelf = new double[] { 2.00, 2.00, 2.00, 1.50, 1.00, 0.00 };

            double[] leavewindowsamestorylevelf2 = new double[] { 1.00, 1.00, 1.00, 0.75, 1.00, 0.00 };

            double[] roofheightmetricbuildup = new double[6];
            double[] floorheightmetricbuildup = new double[6];

            // 0.3048 converts feet to metres: 12 ft becomes 3.6576 and 14 ft becomes 4.2672.
            for (int x = 0; x < 6; x++)
            {
                roofheightmetricbuildup[x] = roofheightmetric[x] * 0.3048;
                floorheightmetricbuildup[x] = floorheightmetric[x] * 0.3048;
            }


            // leftend, rightend2 and leftend2 end up as window counts and topend as window height;
            // rightend is the perimeter depth. Each stays 0 for any shape or type that does not
            // set it.
            double leftend = 0, rightend = 0, rightend2 = 0, leftend2 = 0, topend = 0;

            double lateralsize = 0;

            // Eight L-shape zone areas: six perimeter strips followed by two interior zones.
            double[] allconstructions = new double[8];

            // Ten T-shape zone areas, filled by computetshapeareas.
            double[] tshapeareas = new double[10];

            // Arm or wing sizes; both stay 0 for a rectangle.
            double[] lateralsizes = new double[2];

            double[] windowwidths = new double[2];

            double[] lshapewindowwidths = new double[6];

            double[] tshapewindowwidths = new double[8];

            // Rectangle areas: index 0 the core, 1 one short-side strip, 2 one long-side strip.
            double[] allwalls = new double[3];


            double longdistanceacross;

            double shortdistanceacross;


            // Floor area of one storey; every plan below is sized to this area.
            double lastarea = input.sqft / input.nstoreys;


            // For a rectangle, long times short equals lastarea and long divided by short equals
            // widthratio / lengthratio. With lastarea 1000, widthratio 2 and lengthratio 1: long =
            // sqrt(2000) = 44.72 and short = 22.36, whose product is 1000.
            longdistanceacross = Math.Sqrt(lastarea * (input.widthratio / input.lengthratio));

            shortdistanceacross = input.lengthratio / input.widthratio * longdistanceacross;


            lateralsizes[0] = 0;
            lateralsizes[1] = 0;


            // An L whose arms are half the box sides covers three quarters of its bounding box, so
            // the box is scaled up by 4/3 to keep the floor area. With lastarea 1000 and equal
            // ratios: sides 36.51, arms 18.26, and the 1333.3 box minus its 333.3 notch gives
            // 1000.
            if (bldghape == 2)
            {
                longdistanceacross = Math.Sqrt(lastarea * (input.widthratio / input.lengthratio) * 4 / 3);
                shortdistanceacross = input.lengthratio / input.widthratio * longdistanceacross;
                lateralsizes[0] = longdistanceacross / 2;
                lateralsizes[1] = shortdistanceacross / 2;

            }

            if (bldghape == 3)
            {
                // A T with wings a third of the box sides covers 5/9 of the box, so the box is
                // scaled up by 9/5 to keep the floor area.
                longdistanceacross = Math.Sqrt(lastarea * (input.widthratio / input.lengthratio) * 9 / 5);
                // Worked example with lastarea 1000 and equal ratios: both sides are sqrt(1800) =
                // 42.43 and both wings 14.14. lateralsize repeats end1 and is passed on as the T's
                // offset.
                shortdistanceacross = input.lengthratio / input.widthratio * longdistanceacross;
                lateralsizes[1] = longdistanceacross / 3;
                lateralsizes[0] = shortdistanceacross / 3;
                lateralsize = lateralsizes[0];
            }



            // rightend is the perimeter strip depth used in each area formula below: 3.6576 for
            // types 0 to 3 and 0 for types 4 and 5.
            rightend = roofheightmetricbuildup[input.buildingtype];


            // L-shape zone areas use the same formulas call149 applies to the built floor: six
            // perimeter strips of depth rightend, then two interior zones.
            if (bldghape == 2)
            {
    
                allconstructions[0] = (shortdistanceacross - rightend) * rightend;
                allconstructions[1] = (lateralsizes[0] - rightend) * rightend;
                allconstructions[2] = (shortdistanceacross - lateralsizes[1]) * rightend;
                allconstructions[3] = (longdistanceacross - lateralsizes[0]) * rightend;
                allconstructions[4] = (lateralsizes[1] - rightend) * rightend;
                allconstructions[5] = (longdistanceacross - rightend) * rightend;

                // Each interior zone also takes half of the rectangle where the two interior
                // strips meet at the corner, so that corner is counted once across both zones.
                allconstructions[6] = (shortdistanceacross - lateralsizes[1]) * (lateralsizes[0] - 2 * rightend) + (lateralsizes[1] - 2 * rightend) * (lateralsizes[0] - 2 * rightend) / 2;
                allconstructions[7] = (longdistanceacross - lateralsizes[0]) * (lateralsizes[1] - 2 * rightend) + (lateralsizes[1] - 2 * rightend) * (lateralsizes[0] - 2 * rightend) / 2;
                

            }
            else if (bldghape == 3)
            {
                // T-shape areas come from the library's computetshapeareas, fed a floor parameter
                // object built from the same sizes; the loops below read ten values from its
                // result.
                EnergyPlusLibrary.computeareas ca = new EnergyPlusLibrary.computeareas();
                EnergyPlusLibrary.tshapefloorparms tsfp = new EnergyPlusLibrary.tshapefloorparms();
                tsfp.end1 = lateralsizes[0];
                tsfp.end2 = lateralsizes[1];
                tsfp.offset = lateralsize;
                tsfp.ext = rightend;
                tsfp.width = longdistanceacross;
                tsfp.length = shortdistanceacross;

                tshapeareas = ca.computetshapeareas(tsfp);
            }



            // Rectangular five-zone areas: core, one short-side strip and one long-side strip.
            // With both sides 31.62 and depth 3.6576, the core is 590.86 and each strip 102.29, so
            // the core plus four strips gives 1000.
            allwalls[0] = (longdistanceacross - 2*rightend) * (shortdistanceacross - 2*rightend);
            allwalls[1] = (shortdistanceacross - rightend) * rightend;
            allwalls[2] = (longdistanceacross - rightend) * rightend;

            // Scaled areas per storey: five per storey for the rectangle, eight for the L and ten
            // for the T, for at most three storeys.
            double[] walls = new double[15];

            double[] walls5 = new double[24];

            double[] walls9 = new double[30];


            // Output array; indices that are not written stay 0.
            double[] targz = new double[100];

            // Types 0 to 3 fill the walls arrays storey by storey. For the rectangle each storey
            // holds two short-side strips, two long-side strips and the core.
            if (input.buildingtype < 4)
            {
                if (input.nstoreys >= 1)
                {

                    if (bldghape == 2)
                    {

                        // First storey of the L: eight scaled zone areas at indices 0 to 7.
                        for (int x = 0; x < 8; x++)
                        {
                            walls5[x] = allconstructions[x] * pcc[input.buildingtype];
                        }
                    }
                    else if (bldghape == 3)
                    {

                        // First storey of the T: ten scaled zone areas at indices 0 to 9.
                        for (int x = 0; x < 10; x++)
                        {
                            walls9[x] = tshapeareas[x] * pcc[input.buildingtype];
                        }
                    }


                    // Strip and core areas scaled by the type's multiplier; the rectangle values
                    // are filled whatever the shape, and the L and T layouts simply do not read
                    // them.
                    walls[0] = allwalls[1] * pcc[input.buildingtype];
                    walls[1] = allwalls[1] * pcc[input.buildingtype];


                    walls[2] = allwalls[2] * pcc[input.buildingtype];
                    walls[3] = allwalls[2] * pcc[input.buildingtype];

                 
                    walls[4] = allwalls[0] * pcc[input.buildingtype];


                    // Floor height in metres for the type: 4.2672 for every type, since every
                    // entry in the table is 14 ft.
                    double flrht = floorheightmetricbuildup[input.buildingtype];

                    

                    // Retail, type 2, gets no windows, so counts, height and widths stay 0.
                    if (input.buildingtype == 2)
                    {
                        leftend = 0;
                        topend = 0;
                        windowwidths[0] = 0;
                        windowwidths[1] = 0;
                    }
                    else
                    {

                        // Rectangles get a count of 4 at half the floor height, each window an
                        // eighth of its side wide. With floor height 4.2672 the height is 2.1336,
                        // and a 31.62 side gives widths of 3.95.
                        leftend = 4;

                        topend = flrht * 0.5;


                        windowwidths[0] = shortdistanceacross * 0.125;

                        windowwidths[1] = longdistanceacross * 0.125;


                        // L-shape windows: the four inner slots get a count of 2 (rightend2),
                        // while the two outer slots use the 4 already in leftend.
                        if (bldghape == 2)
                        {

                            rightend2 = 2;


                            topend = flrht * 0.5;

                            // Outer-slot widths are an eighth of the full sides; inner-slot widths
                            // are a quarter of the arm and notch edges.
                            lshapewindowwidths[0] = shortdistanceacross * 0.125;
                            lshapewindowwidths[5] = longdistanceacross * 0.125;
                            lshapewindowwidths[1] = lateralsizes[0] * 0.25;
                            lshapewindowwidths[2] = (shortdistanceacross - lateralsizes[1]) * 0.25;
                            lshapewindowwidths[3] = (longdistanceacross - lateralsizes[0]) * 0.25;
                            lshapewindowwidths[4] = lateralsizes[1] * 0.25;

                        }
                        else if (bldghape == 3)
                        {

                            // T-shape windows: leftend becomes 3, rightend2 1 and leftend2 2,
                            // which callsimplebuildingform spreads across eight slots. Widths are
                            // halves or quarters of the side and wing sizes, and slot 4 uses 0.167
                            // of the long side.
                            leftend = 3;
                            rightend2 = 1;
                            leftend2 = 2;
                            topend = flrht * 0.5;

                            tshapewindowwidths[0] = lateralsizes[0] * 0.5;
                            tshapewindowwidths[1] = (longdistanceacross - lateralsizes[1]) * 0.25;
                            tshapewindowwidths[2] = (longdistanceacross - lateralsizes[0] - lateralsize) * 0.5;
                            tshapewindowwidths[3] = lateralsizes[1] * 0.5;
                            tshapewindowwidths[4] = longdistanceacross * 0.167;
                            tshapewindowwidths[5] = lateralsizes[1] * 0.5;
                            tshapewindowwidths[6] = lateralsize * 0.5;
                            tshapewindowwidths[7] = (longdistanceacross - lateralsizes[1]) * 0.25;

                        }
                    }
                }

                // The second and third storeys repeat the first storey's values at the next block
                // of indices: 5 to 9 and 10 to 14 for the rectangle, 8 to 15 and 16 to 23 for the
                // L, 10 to 19 and 20 to 29 for the T.
                if (input.nstoreys >= 2)
                {

                    walls[5] = allwalls[1] * pcc[input.buildingtype];
                    walls[6] = allwalls[1] * pcc[input.buildingtype];

                    walls[7] = allwalls[2] * pcc[input.buildingtype];
                    walls[8] = allwalls[2] * pcc[input.buildingtype];

                    walls[9] = allwalls[0] * pcc[input.buildingtype];

                    if (bldghape == 2)
                    {

                        for (int x = 8; x < 16; x++)
                        {
                            walls5[x] = allconstructions[x - 8] * pcc[input.buildingtype];

                        }

                    }
                    else if (bldghape == 3)
                    {
                        for (int x = 10; x < 20; x++)
                        {
                            walls9[x] = tshapeareas[x - 10] * pcc[input.buildingtype];

                        }
                    }

                }

                if (input.nstoreys >= 3)
                {

                    walls[10] = allwalls[1] * pcc[input.buildingtype];
                    walls[11] = allwalls[1] * pcc[input.buildingtype];

                    walls[12] = allwalls[2] * pcc[input.buildingtype];
                    walls[13] = allwalls[2] * pcc[input.buildingtype];

                    walls[14] = allwalls[0] * pcc[input.buildingtype];

                    if (bldghape == 2)
                    {

                        for (int x = 16; x < 24; x++)
                        {
                            walls5[x] = allconstructions[x - 16] * pcc[input.buildingtype];

                        }

                    }
                    else if (bldghape == 3)
                    {
                        for (int x = 20; x < 30; x++)
                        {
                            walls9[x] = tshapeareas[x - 20] * pcc[input.buildingtype];

                        }
                    }

                }


            }
            else
            {

                
                // Types 4 and 5 keep only the whole-floor value. With rightend 0, allwalls[0] is
                // the full storey area, so walls[0] is that area times the multiplier: 0.108 for
                // type 4 and 0 for type 5.
                walls[0] = allwalls[0] * pcc[input.buildingtype];
                double flrht = floorheightmetricbuildup[input.buildingtype];

                if (input.buildingtype == 4)
                {
                    
                    leftend = 4;

                    topend = flrht * 0.5;


                    windowwidths[0] = shortdistanceacross * 0.125;

                    windowwidths[1] = longdistanceacross * 0.125;

                }

                // Type 5 gets no windows at all.
                if (input.buildingtype == 5)
                {
                    leftend = 0;
                    topend = 0;
                    windowwidths[0] = 0;
                    windowwidths[1] = 0;
                }
                

            }



            // L layout: 0 short side, 1 long side, 2 and 3 arms, 4 floor height, 5 perimeter
            // depth, 6 to 29 scaled areas for three storeys, 30 to 36 the first seven unscaled L
            // zone areas, 37 outer-slot window count, 38 inner-slot count, 39 window height, 40 to
            // 45 window widths, 46 and 47 the two per-type factors.
            if (bldghape == 2)
            {
   
                targz[0] = shortdistanceacross;
                targz[1] = longdistanceacross;
                targz[2] = lateralsizes[0];
                targz[3] = lateralsizes[1];
                targz[4] = floorheightmetricbuildup[input.buildingtype]; targz[5] = roofheightmetricbuildup[input.buildingtype];
                for (int x = 0; x < 24; x++)
                {
                    targz[x + 6] = walls5[x];
                }
                for (int x = 0; x < 8; x++)
                {
                    targz[x + 30] = allconstructions[x];
                }

                targz[37] = leftend;
                targz[38] = rightend2;

                targz[39] = topend;
                for (int x = 0; x < 6; x++)
                {
                    targz[x + 40] = lshapewindowwidths[x];
                }

                targz[46] = leavewindowsamestorylevelf[input.buildingtype] * 10.764961;
                targz[47] = leavewindowsamestorylevelf2[input.buildingtype] * 10.764961;
            }
            else if (bldghape == 3)
            {

                // T layout: 0 and 1 the sides, 2 and 3 wing sizes, 4 offset, 5 floor height, 6
                // perimeter depth, 7 to 36 scaled areas for three storeys, 37 to 46 the unscaled T
                // areas, 47 to 49 the three window counts, 50 window height, 51 to 58 window
                // widths, 59 and 60 the per-type factors.
                targz[0] = shortdistanceacross;
                targz[1] = longdistanceacross;

                targz[2] = lateralsizes[0];
                targz[3] = lateralsizes[1];
                targz[4] = lateralsize;
                targz[5] = floorheightmetricbuildup[input.buildingtype];
                targz[6] = roofheightmetricbuildup[input.buildingtype];
                for (int x = 0; x < 30; x++)
                {
                    targz[x + 7] = walls9[x];
                }
                for (int x = 0; x < 10; x++)
                {
                    targz[x + 37] = tshapeareas[x];
                }
                targz[47] = leftend;
                targz[48] = rightend2;
                targz[49] = leftend2;

                targz[50] = topend;
                for (int x = 0; x < 8; x++)
                {
                    targz[x + 51] = tshapewindowwidths[x];
                }

                targz[59] = leavewindowsamestorylevelf[input.buildingtype] * 10.764961;
                targz[60] = leavewindowsamestorylevelf2[input.buildingtype] * 10.764961;

            }
            else
            {
                // Rectangle layout, read for five-zone and single-zone geometry: 0 short side, 1
                // long side, 2 floor height, 3 perimeter depth, 4 to 18 scaled areas for three
                // storeys, 19 to 21 core and strip areas, 22 window count, 23 window height, 24
                // and 25 window widths, 26 and 27 per-type factors.
                targz[0] = shortdistanceacross;
                targz[1] = longdistanceacross;
                targz[2] = floorheightmetricbuildup[input.buildingtype]; targz[3] = roofheightmetricbuildup[input.buildingtype];
                for (int x = 0; x < 15; x++)
                {
                    targz[x + 4] = walls[x];
                }
                targz[19] = allwalls[0];
                targz[20] = allwalls[1];
                targz[21] = allwalls[2];
                targz[22] = leftend;
                targz[23] = topend;
                targz[24] = windowwidths[0];
                targz[25] = windowwidths[1];
                targz[26] = leavewindowsamestorylevelf[input.buildingtype] * 10.764961;
                targz[27] = leavewindowsamestorylevelf2[input.buildingtype] * 10.764961;

                // Only this layout is rounded to two decimals, at indices 0 to 3 and 19 to 27; for
                // example 4.2672 becomes 4.27. The scaled areas at 4 to 18 keep full precision,
                // which is why callsimplebuildingform rounds index 4 itself.
                for (int x = 0; x < 4; x++)
                {
                    targz[x] = Math.Round(targz[x], 2);
                }
                for (int x = 19; x < 28; x++)
                {
                    targz[x] = Math.Round(targz[x], 2);
                }
            }


            return targz;


        }



        /// <summary>
        /// Shows the single-zone form for a rectangle whose surfaces already exist. The returned
        /// rectangle replaces input, and zone 0's area, exterior wall area and volume are
        /// recomputed from it: 10 by 8 by 3 gives area 80, walls 2 × (30 + 24) = 108 and volume
        /// 240. nzones is forced to 1.
        /// </summary>
        private bool call51(ref EnergyPlusLibrary.RectangleSingleZone input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfaces, ref double[] zonevolumes)
        {
            EnergyPlusLibrary.fivezoneshadingcontrols shadeholder = new EnergyPlusLibrary.fivezoneshadingcontrols();
            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();

            // Only shading slot 0 of surfaces 0 to 3 is carried into the form, and only where one
            // is set; the rest of shadeholder keeps its defaults.
            for (int x = 0; x < 4; x++)
            {
                if (input.zone.surfaces[x].shadingcontrols[0] != null)
                {
                    shadeholder.shadingcontrols[x] = z.equatewindowshadingcontrol(input.zone.surfaces[x].shadingcontrols[0]);
                }
            }

            Form51 h = new Form51();

            h.SetData(input, si, shadeholder, climatezone);

            h.ShowDialog();

            input = h.GetData();

            nzones = 1;
            zonenames[0] = input.zone.zonename;
            zoneareas[0] = input.length * input.width;
            zoneextsurfaces[0] = 2 * (input.length * input.height + input.width * input.height);
            zonevolumes[0] = input.length * input.width * input.height;

            return h.forward;
        }



        /// <summary>
        /// Single-zone step used by sequence1 and sequence1b. It works like the six-argument
        /// overload but also returns the form's daylighting controls and defaults through the two
        /// extra ref arrays.
        /// </summary>
        private bool call51(ref EnergyPlusLibrary.RectangleSingleZone input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfaces, ref double[] zonevolumes, ref EnergyPlusLibrary.EPDaylighting[] daylighting, ref EnergyPlusLibrary.EPDaylighting[] daylightingdefaults)
        {
            // A single zone that was never built gets the default rectangle first, as call93 does.
            if (input.zone.surfaces[0] == null)
            {
                input.defaultparameters();
                input.setparameters(false);
            }

            EnergyPlusLibrary.fivezoneshadingcontrols shadeholder = new EnergyPlusLibrary.fivezoneshadingcontrols();
            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();

            for (int x = 0; x < 4; x++)
            {
                if (input.zone.surfaces[x].shadingcontrols[0] != null)
                {
                    shadeholder.shadingcontrols[x] = z.equatewindowshadingcontrol(input.zone.surfaces[x].shadingcontrols[0]);
                }
            }

            Form51 h = new Form51();

            h.SetData(input, si, shadeholder, climatezone);

            h.ShowDialog();

            input = h.GetData();

            // GetData6 and GetData7 replace the caller's daylighting arrays with whatever the form
            // returns.
            daylighting = h.GetData6();

            daylightingdefaults = h.GetData7();

            nzones = 1;
            zonenames[0] = input.zone.zonename;
            zoneareas[0] = input.length * input.width;
            zoneextsurfaces[0] = 2 * (input.length * input.height + input.width * input.height);
            zonevolumes[0] = input.length * input.width * input.height;

            return h.forward;
        }



        /// <summary>
        /// Headless single-zone rebuild used by callsimplebuildingform for types 4 and 5. The form
        /// runs without ShowDialog, and its GetData result replaces input before zone 0's metrics
        /// are recomputed.
        /// </summary>
        private void call51nodisplay(ref EnergyPlusLibrary.RectangleSingleZone input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfaces, ref double[] zonevolumes)
        {
            EnergyPlusLibrary.fivezoneshadingcontrols shadeholder = new EnergyPlusLibrary.fivezoneshadingcontrols();
            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();

            // A rectangle whose surfaces have not been built has nothing to copy, so the shading
            // copy is skipped and the form gets an empty shadeholder.
            if (input.zone.surfaces[0] != null)
            {
                for (int x = 0; x < 4; x++)
                {
                    if (input.zone.surfaces[x].shadingcontrols[0] != null)
                    {
                        shadeholder.shadingcontrols[x] = z.equatewindowshadingcontrol(input.zone.surfaces[x].shadingcontrols[0]);
                    }
                }
            }

            Form51 h = new Form51();

            h.SetData(input, si, shadeholder, climatezone);

            // In place of ShowDialog, two combo boxes are set to fixed indices and forceshutdown
            // is called; GetData then reads the form's state without user input.
            h.setcombo2(4);
            h.setcombo41(208);
            h.forceshutdown();

            input = h.GetData();

            // Only index 0 of the zone arrays is written; callsimplebuildingform afterwards clears
            // loads and infiltration past nzones.
            nzones = 1;
            zonenames[0] = input.zone.zonename;
            zoneareas[0] = input.length * input.width;
            zoneextsurfaces[0] = 2 * (input.length * input.height + input.width * input.height);
            zonevolumes[0] = input.length * input.width * input.height;
        }



        /// <summary>
        /// Loads step shared by both wizards. Form22 receives the loads, infiltration, daylighting
        /// and thermostat data together with the zone count, names, areas, exterior areas and
        /// volumes. The loads object and the four object arrays are replaced by the form's results;
        /// the zone geometry arrays are inputs only.
        /// </summary>
        private bool call22(ref EnergyPlusLibrary.EPbuildingloads input, int nzones, string[] zonenames, ref EnergyPlusLibrary.EPInfiltration[] infils, double[] zoneareas, double[] zoneextsurfaces, double[] zonevolumes, ref EnergyPlusLibrary.EPDaylighting[] daylight, ref EnergyPlusLibrary.EPDaylighting[] daylightdefaults, int bldtype, ref EnergyPlusLibrary.EPTemplateThermostat[] thermostats)
        {

            Form22 h = new Form22();

            // The zone arrays passed here must already describe the current building, because the
            // form gets nzones and the per-zone names and areas but cannot change them.
            h.SetData(input, si, nzones, zonenames, infils, zoneareas, zoneextsurfaces, zonevolumes, daylight, daylightdefaults, bldtype, thermostats);

            h.ShowDialog();

            input = h.GetData();


            infils = h.GetData2();
            daylight = h.GetData3();
            daylightdefaults = h.Getdata4();

            thermostats = h.Getdata5();


            bool forward = h.forward;

            return forward;

        }


        /// <summary>
        /// Shows the five-zone form and rebuilds the zone name list from the result: five zones per
        /// storey in storey order, then one basement zone if present, then one plenum per storey. A
        /// storey count outside 1 to 3 leaves nzones and the names unchanged. Two storeys with
        /// basement and plenum give 13 zones, with the basement at 10 and plenums at 11 and 12.
        /// </summary>
        private bool call52(ref EnergyPlusLibrary.fivezonebuilding input, ref string[] zonenames, ref int nzones)
        {

            Form52 h = new Form52();

            h.SetData(input, si);

            h.ShowDialog();

            input = h.GetData();



            // Unlike the geometry rebuilds, this method only renames zones; areas and volumes are
            // not touched.
            if (input.nstories == 1)
            {
                nzones = 5;
                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                // Only the first floor's basement is consulted, and it adds exactly one zone.
                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                }

                // Within each plenum slot the plenum name wins over plenum10 when both flags are
                // set, because it is assigned second; a storey with neither flag leaves its slot's
                // earlier name in place.
                if (input.returnplenum == true)
                {
                    nzones++;
                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum.zonename;
                    }

                }
            }
            else if (input.nstories == 2)
            {
              nzones = 10;
              for (int x = 0; x < 5; x++)
              {
                  zonenames[x] = input.floors[0].zones[x].zonename;
              }
              for (int x = 5; x < 10; x++)
              {
                  zonenames[x] = input.floors[1].zones[x-5].zonename;
              }
              if (input.basementtrue == true)
              {
                  nzones++;
                  zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
              }

              if (input.returnplenum == true)
              {
                  nzones = nzones+2;
                  if (input.floors[0].plenum10flag == true)
                  {
                      zonenames[nzones - 2] = input.floors[0].plenum10.zonename;
                  }
                  if (input.floors[0].plenumflag == true)
                  {
                      zonenames[nzones - 2] = input.floors[0].plenum.zonename;
                  }
                  if (input.floors[1].plenum10flag == true)
                  {
                      zonenames[nzones - 1] = input.floors[1].plenum10.zonename;
                  }
                  if (input.floors[1].plenumflag == true)
                  {
                      zonenames[nzones - 1] = input.floors[1].plenum.zonename;
                  }

              }

            }
            else if (input.nstories == 3)
            {
                nzones = 15;
                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }
                for (int x = 10; x < 15; x++)
                {
                    zonenames[x] = input.floors[2].zones[x - 10].zonename;
                }
                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 3;
                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum.zonename;
                    }
                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum.zonename;
                    }
                    if (input.floors[2].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum10.zonename;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum.zonename;
                    }

                }
            }


            bool forward = h.forward;

            return forward;

        }





        /// <summary>
        /// Rebuilds the five-zone building without showing Form93, starting from the floor
        /// parameters already in input.fp. It copies each storey's floor parameters and, for built
        /// floors, construction names, window constructions and shading into holder objects. It
        /// then runs the form headless, writes the results back, sets the plenum and basement flags
        /// from the first storey, regenerates the building, and rewrites the zone arrays.
        /// </summary>
        private void call93nodisplay(ref EnergyPlusLibrary.fivezonebuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes)
        {
            // A storey count of zero or less is raised to 1 and initialize1floor runs before any
            // floor is read.
            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();
            EnergyPlusLibrary.floorparms[] holder;
            holder = new EnergyPlusLibrary.floorparms[3];

            EnergyPlusLibrary.fivezoneconstructiontypes subholder;
            subholder = new EnergyPlusLibrary.fivezoneconstructiontypes();

            EnergyPlusLibrary.fivezonewindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.fivezonewindowconstructions();

            EnergyPlusLibrary.fivezoneshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.fivezoneshadingcontrols();


            if (input.nstories >= 1)
            {
                holder[0] = z.equatefloorparms(input.fp[0]);
                // While floors[0] is still null, only the floor parameters go to the form; the
                // construction, window and shading holders keep their defaults.
                if (input.floors[0] != null)
                {
                    // Floor constructions are sampled from single surfaces: zone 4 surface 0, then
                    // zone 0 surfaces 3, 4 and 5. The same four picks repeat for storeys 2 and 3.
                    subholder.Floor1constructions[0] = input.floors[0].zones[4].surfaces[0].constructionname;
                    subholder.Floor1constructions[1] = input.floors[0].zones[0].surfaces[3].constructionname;
                    subholder.Floor1constructions[2] = input.floors[0].zones[0].surfaces[4].constructionname;
                    subholder.Floor1constructions[3] = input.floors[0].zones[0].surfaces[5].constructionname;
                    if (input.floors[0].basementflag == true)
                    {
                        subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                        subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[4].constructionname;
                        subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[9].constructionname;
                    }
                    // If both plenum flags are set, the plenum surfaces overwrite the plenum10
                    // ones; the two read different third surfaces, 5 and 9.
                    if (input.floors[0].plenum10flag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum10.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum10.surfaces[4].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum.surfaces[4].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum.surfaces[9].constructionname;
                    }
                    // A window construction is read only from a perimeter zone whose surface 3 has
                    // at least one window; zones without windows leave their slot empty.
                    if (input.floors[0].zones[0].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[0] = input.floors[0].zones[0].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[1].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[1] = input.floors[0].zones[1].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[2].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[2] = input.floors[0].zones[2].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[3].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[3] = input.floors[0].zones[3].surfaces[3].windows[0].constructionname;
                    }
                    // Shading goes to slot 4 × storey + zone, so storey 1 fills slots 0 to 3,
                    // storey 2 fills 4 to 7 and storey 3 fills 8 to 11.
                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[0].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[y] = z.equatewindowshadingcontrol(input.floors[0].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
                        
            }

            if (input.nstories >= 2)
            {
                holder[1] = z.equatefloorparms(input.fp[1]);

                if (input.floors[1] != null)
                {
                    subholder.Floor2constructions[0] = input.floors[1].zones[4].surfaces[0].constructionname;
                    subholder.Floor2constructions[1] = input.floors[1].zones[0].surfaces[3].constructionname;
                    subholder.Floor2constructions[2] = input.floors[1].zones[0].surfaces[4].constructionname;
                    subholder.Floor2constructions[3] = input.floors[1].zones[0].surfaces[5].constructionname;
                    if (input.floors[1].plenum10flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum10.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum10.surfaces[4].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum.surfaces[4].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum.surfaces[9].constructionname;
                    }

                    if (input.floors[1].zones[0].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[0] = input.floors[1].zones[0].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[1].zones[1].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[1] = input.floors[1].zones[1].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[1].zones[2].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[2] = input.floors[1].zones[2].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[1].zones[3].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[3] = input.floors[1].zones[3].surfaces[3].windows[0].constructionname;
                    }

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[1].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[4 + y] = z.equatewindowshadingcontrol(input.floors[1].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
             
            }
            if (input.nstories >= 3)
            {
                holder[2] = z.equatefloorparms(input.fp[2]);

                if (input.floors[2] != null)
                {
                    subholder.Floor3constructions[0] = input.floors[2].zones[4].surfaces[0].constructionname;
                    subholder.Floor3constructions[1] = input.floors[2].zones[0].surfaces[3].constructionname;
                    subholder.Floor3constructions[2] = input.floors[2].zones[0].surfaces[4].constructionname;
                    subholder.Floor3constructions[3] = input.floors[2].zones[0].surfaces[5].constructionname;
                    if (input.floors[2].plenum10flag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum10.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum10.surfaces[4].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum.surfaces[4].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum.surfaces[9].constructionname;
                    }

                    if (input.floors[2].zones[0].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[0] = input.floors[2].zones[0].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[1].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[1] = input.floors[2].zones[1].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[2].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[2] = input.floors[2].zones[2].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[3].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[3] = input.floors[2].zones[3].surfaces[3].windows[0].constructionname;
                    }

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[2].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[8 + y] = z.equatewindowshadingcontrol(input.floors[2].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
              
            }
            // Five skylight settings are copied out field by field and copied back after the form
            // runs, so any value the form changes reaches input.
            skylightclass2 loader = new skylightclass2();
            for (int x = 0; x < 5; x++)
            {
                loader.columns[x] = input.topcolumns[x];
                loader.rows[x] = input.toprows[x];
                loader.windowlength[x] = input.toplength[x];
                loader.windowwidth[x] = input.topwidth[x];

            }

            Form93 h = new Form93();

            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone, loader);

            // As in call51nodisplay, two combo boxes are set to fixed indices and forceshutdown is
            // called instead of showing the form.
            h.setcombo15(4);
            h.setcombo41(208);
            h.forceshutdown();


            holder = h.GetData1();

            subholder = h.GetData2();

            windowholder = h.GetData3();

            int newstories = h.GetData4();

            shadeholder = h.GetData5();

            loader = h.GetData8();


            for (int x = 0; x < 5; x++)
            {
                input.topcolumns[x] = loader.columns[x];
                input.toprows[x] = loader.rows[x];
                input.toplength[x] = loader.windowlength[x];
                input.topwidth[x] = loader.windowwidth[x];
            }


            // The storey count returned by the form replaces input.nstories first, so only as many
            // floor parameter sets as that count are written back.
            input.nstories = newstories;

            if (input.nstories >= 1)
            {
                input.fp[0] = z.equatefloorparms(holder[0]);
            }
            if (input.nstories >= 2)
            {
                input.fp[1] = z.equatefloorparms(holder[1]);
            }
            if (input.nstories >= 3)
            {
                input.fp[2] = z.equatefloorparms(holder[2]);
            }


            // Plenum and basement presence follow the first storey's heights alone. A positive
            // pheight adds one plenum zone per storey below, and a positive bheight adds one
            // basement zone.
            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basementtrue = true;
            }
            else
            {
                input.basementtrue = false;
            }


            // Regeneration runs only after nstories, fp and both flags hold their final values,
            // since the setup calls read input as it stands.
            input.setupfivezonebuilding();
            input.setupfivezonevertices();
            input.setupfivezoneconstructions(subholder, windowholder);
            input.initializefivezoneshadings();


            // Zone metrics use the first storey's parameters for every storey. With length 20,
            // width 30, depth 4 and height 3: zones 0 and 1 have area 16 × 4 = 64, zones 2 and 3
            // have 26 × 4 = 104, and the core has 22 × 12 = 264, summing to 600 = 20 × 30.
            // Exterior areas are 60, 60, 90, 90 and 0.
            if (input.nstories == 1)
            {
                nzones = 5;

                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);

                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;

                // The basement follows the storey zones: full footprint area, no exterior area,
                // volume from bheight. For the 20 by 30 plan with bheight 2.5 that gives area 600
                // and volume 1500.
                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }



                // Plenums follow the basement: full footprint, exterior area equal to the
                // footprint perimeter times pheight, and volume pheight times the footprint. With
                // pheight 1 on the 20 by 30 plan, exterior area is 100 and volume 600.
                if (input.returnplenum == true)
                {
                    nzones++;
                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum.zonename;
                    }
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 2)
            {
                // Two storeys: zones 5 to 9 copy the metrics of zones 0 to 4, since both storeys
                // use holder[0].
                nzones = 10;
                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);


                zoneareas[5] = zoneareas[6] = zoneareas[0];
                zoneareas[7] = zoneareas[8] = zoneareas[2];

                zoneareas[9] = zoneareas[4];


                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;


                zoneextsurfarea[5] = zoneextsurfarea[6] = zoneextsurfarea[0];
                zoneextsurfarea[7] = zoneextsurfarea[8] = zoneextsurfarea[2];

                zoneextsurfarea[9] = zoneextsurfarea[4];


                zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
                zonevolumes[7] = zonevolumes[8] = zonevolumes[2];

                zonevolumes[9] = zonevolumes[4];

                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 2;

                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum.zonename;
                    }

                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum.zonename;
                    }
                    zoneareas[nzones - 2] = zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 2] = zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 3)
            {
                // Three storeys give 15 zones. With basement and plenum the order is 0 to 14
                // storey zones, 15 basement, then 16 to 18 plenums by storey.
                nzones = 15;

                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }
                for (int x = 10; x < 15; x++)
                {
                    zonenames[x] = input.floors[2].zones[x - 10].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);


                zoneareas[10] = zoneareas[11] = zoneareas[5] = zoneareas[6] = zoneareas[0];
                zoneareas[12] = zoneareas[13] = zoneareas[7] = zoneareas[8] = zoneareas[2];

                zoneareas[14] = zoneareas[9] = zoneareas[4];


                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zoneextsurfarea[10] = zoneextsurfarea[11] = zoneextsurfarea[5] = zoneextsurfarea[6] = zoneextsurfarea[0];
                zoneextsurfarea[12] = zoneextsurfarea[13] = zoneextsurfarea[7] = zoneextsurfarea[8] = zoneextsurfarea[2];

                zoneextsurfarea[14] = zoneextsurfarea[9] = zoneextsurfarea[4];


                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;


                zonevolumes[10] = zonevolumes[11] = zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
                zonevolumes[12] = zonevolumes[13] = zonevolumes[7] = zonevolumes[8] = zonevolumes[2];

                zonevolumes[14] = zonevolumes[9] = zonevolumes[4];



                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 3;

                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum.zonename;
                    }
                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum.zonename;
                    }
                    if (input.floors[2].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum10.zonename;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum.zonename;
                    }
                    zoneareas[nzones - 3] = zoneareas[nzones - 2] = zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 3] = zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 3] = zonevolumes[nzones - 2] = zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }
            }


        }



        /// <summary>
        /// Five-zone editor with its dialog shown, without daylighting. Collection and write-back
        /// follow call93nodisplay, except that a built floor's window constructions are read
        /// without an nwindows check, so each perimeter surface 3 must hold a window object. The
        /// collected shading controls are applied through setupfivezoneshadings. Returns the form's
        /// forward flag.
        /// </summary>
        private bool call93(ref EnergyPlusLibrary.fivezonebuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes)
        {
            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();
            EnergyPlusLibrary.floorparms[] holder;
            holder = new EnergyPlusLibrary.floorparms[3];

            EnergyPlusLibrary.fivezoneconstructiontypes subholder;
            subholder = new EnergyPlusLibrary.fivezoneconstructiontypes();

            EnergyPlusLibrary.fivezonewindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.fivezonewindowconstructions();

            EnergyPlusLibrary.fivezoneshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.fivezoneshadingcontrols();


            if (input.nstories >= 1)
            {
                holder[0] = z.equatefloorparms(input.fp[0]);
                if (input.floors[0] != null)
                {
                    subholder.Floor1constructions[0] = input.floors[0].zones[4].surfaces[0].constructionname;
                    subholder.Floor1constructions[1] = input.floors[0].zones[0].surfaces[3].constructionname;
                    subholder.Floor1constructions[2] = input.floors[0].zones[0].surfaces[4].constructionname;
                    subholder.Floor1constructions[3] = input.floors[0].zones[0].surfaces[5].constructionname;
                    if (input.floors[0].basementflag == true)
                    {
                        subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                        subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[4].constructionname;
                        subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[9].constructionname;
                    }
                    if (input.floors[0].plenum10flag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum10.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum10.surfaces[4].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum.surfaces[4].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum.surfaces[9].constructionname;
                    }
                    windowholder.Floor1windows[0] = input.floors[0].zones[0].surfaces[3].windows[0].constructionname;
                    windowholder.Floor1windows[1] = input.floors[0].zones[1].surfaces[3].windows[0].constructionname;
                    windowholder.Floor1windows[2] = input.floors[0].zones[2].surfaces[3].windows[0].constructionname;
                    windowholder.Floor1windows[3] = input.floors[0].zones[3].surfaces[3].windows[0].constructionname;

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[0].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[y] = z.equatewindowshadingcontrol(input.floors[0].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
                                    
            }

            if (input.nstories >= 2)
            {
                holder[1] = z.equatefloorparms(input.fp[1]);

                if (input.floors[1] != null)
                {
                    subholder.Floor2constructions[0] = input.floors[1].zones[4].surfaces[0].constructionname;
                    subholder.Floor2constructions[1] = input.floors[1].zones[0].surfaces[3].constructionname;
                    subholder.Floor2constructions[2] = input.floors[1].zones[0].surfaces[4].constructionname;
                    subholder.Floor2constructions[3] = input.floors[1].zones[0].surfaces[5].constructionname;
                    if (input.floors[1].plenum10flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum10.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum10.surfaces[4].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum.surfaces[4].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum.surfaces[9].constructionname;
                    }

                    windowholder.Floor2windows[0] = input.floors[1].zones[0].surfaces[3].windows[0].constructionname;
                    windowholder.Floor2windows[1] = input.floors[1].zones[1].surfaces[3].windows[0].constructionname;
                    windowholder.Floor2windows[2] = input.floors[1].zones[2].surfaces[3].windows[0].constructionname;
                    windowholder.Floor2windows[3] = input.floors[1].zones[3].surfaces[3].windows[0].constructionname;

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[1].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[4 + y] = z.equatewindowshadingcontrol(input.floors[1].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
               
            }
            if (input.nstories >= 3)
            {
                holder[2] = z.equatefloorparms(input.fp[2]);

                if (input.floors[2] != null)
                {
                    subholder.Floor3constructions[0] = input.floors[2].zones[4].surfaces[0].constructionname;
                    subholder.Floor3constructions[1] = input.floors[2].zones[0].surfaces[3].constructionname;
                    subholder.Floor3constructions[2] = input.floors[2].zones[0].surfaces[4].constructionname;
                    subholder.Floor3constructions[3] = input.floors[2].zones[0].surfaces[5].constructionname;
                    if (input.floors[2].plenum10flag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum10.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum10.surfaces[4].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum.surfaces[4].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum.surfaces[9].constructionname;
                    }

                    windowholder.Floor3windows[0] = input.floors[2].zones[0].surfaces[3].windows[0].constructionname;
                    windowholder.Floor3windows[1] = input.floors[2].zones[1].surfaces[3].windows[0].constructionname;
                    windowholder.Floor3windows[2] = input.floors[2].zones[2].surfaces[3].windows[0].constructionname;
                    windowholder.Floor3windows[3] = input.floors[2].zones[3].surfaces[3].windows[0].constructionname;

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[2].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[8 + y] = z.equatewindowshadingcontrol(input.floors[2].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
              
            }
            skylightclass2 loader = new skylightclass2();
            for (int x=0; x< 5; x++)
            {
                loader.columns[x] = input.topcolumns[x];
                loader.rows[x] = input.toprows[x];
                loader.windowlength[x] = input.toplength[x];
                loader.windowwidth[x] = input.topwidth[x];

            }

            Form93 h = new Form93();

            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone, loader);

            h.ShowDialog();

            holder = h.GetData1();

            subholder = h.GetData2();

            windowholder = h.GetData3();

            int newstories = h.GetData4();

            shadeholder = h.GetData5();

            loader = h.GetData8();


            for (int x = 0; x < 5; x++)
            {
                input.topcolumns[x] = loader.columns[x];
                input.toprows[x] = loader.rows[x];
                input.toplength[x] = loader.windowlength[x];
                input.topwidth[x] = loader.windowwidth[x]; 
            }


            // forward is read before the building is rebuilt, but the rebuild below runs for Back
            // as well as Next, so leaving with Back still applies the form's edits.
            bool forward = h.forward;

            input.nstories = newstories;

            if (input.nstories >= 1)
            {
                input.fp[0] = z.equatefloorparms(holder[0]);
            }
            if (input.nstories >= 2)
            {
                input.fp[1] = z.equatefloorparms(holder[1]);
            }
            if (input.nstories >= 3)
            {
                input.fp[2] = z.equatefloorparms(holder[2]);
            }


            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basementtrue = true;
            }
            else
            {
                input.basementtrue = false;
            }


            input.setupfivezonebuilding();
            input.setupfivezonevertices();
            input.setupfivezoneconstructions(subholder, windowholder);
            // The shading controls gathered before the form ran, as returned by it, are applied to
            // the rebuilt building here.
            input.setupfivezoneshadings(shadeholder);


            if (input.nstories == 1)
            {
                nzones = 5;

                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);

                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;

                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones++;
                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum.zonename;
                    }
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 2)
            {
                nzones = 10;
                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);


                zoneareas[5] = zoneareas[6] = zoneareas[0];
                zoneareas[7] = zoneareas[8] = zoneareas[2];

                zoneareas[9] = zoneareas[4];


                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;


                zoneextsurfarea[5] = zoneextsurfarea[6] = zoneextsurfarea[0];
                zoneextsurfarea[7] = zoneextsurfarea[8] = zoneextsurfarea[2];

                zoneextsurfarea[9] = zoneextsurfarea[4];


                zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
                zonevolumes[7] = zonevolumes[8] = zonevolumes[2];

                zonevolumes[9] = zonevolumes[4];

                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 2;

                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum.zonename;
                    }

                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum.zonename;
                    }
                    zoneareas[nzones - 2] = zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 2] = zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 3)
            {
                nzones = 15;

                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }
                for (int x = 10; x < 15; x++)
                {
                    zonenames[x] = input.floors[2].zones[x - 10].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);


                zoneareas[10] = zoneareas[11] = zoneareas[5] = zoneareas[6] = zoneareas[0];
                zoneareas[12] = zoneareas[13] = zoneareas[7] = zoneareas[8] = zoneareas[2];

                zoneareas[14] = zoneareas[9] = zoneareas[4];


                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zoneextsurfarea[10] = zoneextsurfarea[11] = zoneextsurfarea[5] = zoneextsurfarea[6] = zoneextsurfarea[0];
                zoneextsurfarea[12] = zoneextsurfarea[13] = zoneextsurfarea[7] = zoneextsurfarea[8] = zoneextsurfarea[2];

                zoneextsurfarea[14] = zoneextsurfarea[9] = zoneextsurfarea[4];


                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;


                zonevolumes[10] = zonevolumes[11] = zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
                zonevolumes[12] = zonevolumes[13] = zonevolumes[7] = zonevolumes[8] = zonevolumes[2];

                zonevolumes[14] = zonevolumes[9] = zonevolumes[4];



                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 3;

                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum.zonename;
                    }
                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum.zonename;
                    }
                    if (input.floors[2].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum10.zonename;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum.zonename;
                    }
                    zoneareas[nzones - 3] = zoneareas[nzones - 2] = zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 3] = zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 3] = zonevolumes[nzones - 2] = zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }
            }


            return forward;

        }




        /// <summary>
        /// Five-zone step used by the wizard. It matches the six-argument call93 except that window
        /// constructions are read only where a window exists, and Form93 also receives and returns
        /// the daylighting controls and defaults.
        /// </summary>
        private bool call93(ref EnergyPlusLibrary.fivezonebuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes, ref EnergyPlusLibrary.EPDaylighting[] daylighting, ref EnergyPlusLibrary.EPDaylighting[] daylightingdefaults)
        {

            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();
            EnergyPlusLibrary.floorparms[] holder;
            holder = new EnergyPlusLibrary.floorparms[3];

            EnergyPlusLibrary.fivezoneconstructiontypes subholder;
            subholder = new EnergyPlusLibrary.fivezoneconstructiontypes();

            EnergyPlusLibrary.fivezonewindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.fivezonewindowconstructions();

            EnergyPlusLibrary.fivezoneshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.fivezoneshadingcontrols();


            if (input.nstories >= 1)
            {
                holder[0] = z.equatefloorparms(input.fp[0]);
                if (input.floors[0] != null)
                {
                    subholder.Floor1constructions[0] = input.floors[0].zones[4].surfaces[0].constructionname;
                    subholder.Floor1constructions[1] = input.floors[0].zones[0].surfaces[3].constructionname;
                    subholder.Floor1constructions[2] = input.floors[0].zones[0].surfaces[4].constructionname;
                    subholder.Floor1constructions[3] = input.floors[0].zones[0].surfaces[5].constructionname;
                    if (input.floors[0].basementflag == true)
                    {
                        subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                        subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[4].constructionname;
                        subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[9].constructionname;
                    }
                    if (input.floors[0].plenum10flag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum10.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum10.surfaces[4].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum.surfaces[4].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum.surfaces[9].constructionname;
                    }
                    
                    // Guarded reads let floors whose perimeter zones have no windows pass through
                    // with empty window slots.
                    if (input.floors[0].zones[0].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[0] = input.floors[0].zones[0].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[1].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[1] = input.floors[0].zones[1].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[2].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[2] = input.floors[0].zones[2].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[3].surfaces[3].nwindows > 0)
                    {

                        windowholder.Floor1windows[3] = input.floors[0].zones[3].surfaces[3].windows[0].constructionname;
                    }

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[0].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[y] = z.equatewindowshadingcontrol(input.floors[0].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
            }

            if (input.nstories >= 2)
            {
                holder[1] = z.equatefloorparms(input.fp[1]);

                if (input.floors[1] != null)
                {
                    subholder.Floor2constructions[0] = input.floors[1].zones[4].surfaces[0].constructionname;
                    subholder.Floor2constructions[1] = input.floors[1].zones[0].surfaces[3].constructionname;
                    subholder.Floor2constructions[2] = input.floors[1].zones[0].surfaces[4].constructionname;
                    subholder.Floor2constructions[3] = input.floors[1].zones[0].surfaces[5].constructionname;
                    if (input.floors[1].plenum10flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum10.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum10.surfaces[4].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum.surfaces[4].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum.surfaces[9].constructionname;
                    }

                    if (input.floors[1].zones[0].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[0] = input.floors[1].zones[0].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[1].zones[1].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[1] = input.floors[1].zones[1].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[1].zones[2].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[2] = input.floors[1].zones[2].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[1].zones[3].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor2windows[3] = input.floors[1].zones[3].surfaces[3].windows[0].constructionname;
                    }

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[1].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[4 + y] = z.equatewindowshadingcontrol(input.floors[1].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
             
            }
            if (input.nstories >= 3)
            {
                holder[2] = z.equatefloorparms(input.fp[2]);

                if (input.floors[2] != null)
                {
                    subholder.Floor3constructions[0] = input.floors[2].zones[4].surfaces[0].constructionname;
                    subholder.Floor3constructions[1] = input.floors[2].zones[0].surfaces[3].constructionname;
                    subholder.Floor3constructions[2] = input.floors[2].zones[0].surfaces[4].constructionname;
                    subholder.Floor3constructions[3] = input.floors[2].zones[0].surfaces[5].constructionname;
                    if (input.floors[2].plenum10flag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum10.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum10.surfaces[4].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum10.surfaces[5].constructionname;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum.surfaces[4].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum.surfaces[9].constructionname;
                    }

                    if (input.floors[2].zones[0].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[0] = input.floors[2].zones[0].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[1].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[1] = input.floors[2].zones[1].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[2].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[2] = input.floors[2].zones[2].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[3].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[3] = input.floors[2].zones[3].surfaces[3].windows[0].constructionname;
                    }

                    for (int y = 0; y < 4; y++)
                    {
                        if (input.floors[2].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[8 + y] = z.equatewindowshadingcontrol(input.floors[2].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
               
            }
            skylightclass2 loader = new skylightclass2();
            for (int x = 0; x < 5; x++)
            {
                loader.columns[x] = input.topcolumns[x];
                loader.rows[x] = input.toprows[x];
                loader.windowlength[x] = input.toplength[x];
                loader.windowwidth[x] = input.topwidth[x];

            }

            Form93 h = new Form93();

            // This SetData overload takes the two daylighting arrays ahead of the skylight
            // settings; both are read back after the dialog.
            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone, daylighting, daylightingdefaults, loader);

            h.ShowDialog();

            holder = h.GetData1();

            subholder = h.GetData2();

            windowholder = h.GetData3();

            int newstories = h.GetData4();

            shadeholder = h.GetData5();

            daylighting = h.GetData6();

            daylightingdefaults = h.GetData7();

            loader = h.GetData8();

            for(int x=0; x < 5; x++)
            {
                input.topcolumns[x] = loader.columns[x];
                input.toprows[x] = loader.rows[x];
                input.toplength[x] = loader.windowlength[x];
                input.topwidth[x] = loader.windowwidth[x]; 
            }


            // The flag is captured before the rebuild, and the building and zone arrays below are
            // rebuilt from the form's data whichever button closed it.
            bool forward = h.forward;

            input.nstories = newstories;

            if (input.nstories >= 1)
            {
                input.fp[0] = z.equatefloorparms(holder[0]);
            }
            if (input.nstories >= 2)
            {
                input.fp[1] = z.equatefloorparms(holder[1]);
            }
            if (input.nstories >= 3)
            {
                input.fp[2] = z.equatefloorparms(holder[2]);
            }


            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basementtrue = true;
            }
            else
            {
                input.basementtrue = false;
            }


            input.setupfivezonebuilding();
            input.setupfivezonevertices();
            input.setupfivezoneconstructions(subholder, windowholder);
            input.setupfivezoneshadings(shadeholder);


            if (input.nstories == 1)
            {
                nzones = 5;

                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);

                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;

                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones++;
                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum.zonename;
                    }
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 2)
            {
                nzones = 10;
                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);


                zoneareas[5] = zoneareas[6] = zoneareas[0];
                zoneareas[7] = zoneareas[8] = zoneareas[2];

                zoneareas[9] = zoneareas[4];


                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;


                zoneextsurfarea[5] = zoneextsurfarea[6] = zoneextsurfarea[0];
                zoneextsurfarea[7] = zoneextsurfarea[8] = zoneextsurfarea[2];

                zoneextsurfarea[9] = zoneextsurfarea[4];


                zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
                zonevolumes[7] = zonevolumes[8] = zonevolumes[2];

                zonevolumes[9] = zonevolumes[4];

                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 2;

                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum.zonename;
                    }

                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum.zonename;
                    }
                    zoneareas[nzones - 2] = zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 2] = zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 3)
            {
                nzones = 15;

                for (int x = 0; x < 5; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 5; x < 10; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 5].zonename;
                }
                for (int x = 10; x < 15; x++)
                {
                    zonenames[x] = input.floors[2].zones[x - 10].zonename;
                }

                zoneareas[1] = zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[2] = zoneareas[3] = (holder[0].width - holder[0].ext) * holder[0].ext;

                zoneareas[4] = (holder[0].width - 2 * holder[0].ext) * (holder[0].length - 2 * holder[0].ext);


                zoneareas[10] = zoneareas[11] = zoneareas[5] = zoneareas[6] = zoneareas[0];
                zoneareas[12] = zoneareas[13] = zoneareas[7] = zoneareas[8] = zoneareas[2];

                zoneareas[14] = zoneareas[9] = zoneareas[4];


                zoneextsurfarea[1] = zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[2] = zoneextsurfarea[3] = holder[0].width * holder[0].height;
                zoneextsurfarea[4] = 0;

                zoneextsurfarea[10] = zoneextsurfarea[11] = zoneextsurfarea[5] = zoneextsurfarea[6] = zoneextsurfarea[0];
                zoneextsurfarea[12] = zoneextsurfarea[13] = zoneextsurfarea[7] = zoneextsurfarea[8] = zoneextsurfarea[2];

                zoneextsurfarea[14] = zoneextsurfarea[9] = zoneextsurfarea[4];


                zonevolumes[0] = zonevolumes[1] = zoneareas[0] * holder[0].height;
                zonevolumes[2] = zonevolumes[3] = zoneareas[2] * holder[0].height;
                zonevolumes[4] = zoneareas[4] * holder[0].height;


                zonevolumes[10] = zonevolumes[11] = zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
                zonevolumes[12] = zonevolumes[13] = zonevolumes[7] = zonevolumes[8] = zonevolumes[2];

                zonevolumes[14] = zonevolumes[9] = zonevolumes[4];



                if (input.basementtrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 3;

                    if (input.floors[0].plenum10flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum10.zonename;
                    }
                    if (input.floors[0].plenumflag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum.zonename;
                    }
                    if (input.floors[1].plenum10flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum10.zonename;
                    }
                    if (input.floors[1].plenumflag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum.zonename;
                    }
                    if (input.floors[2].plenum10flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum10.zonename;
                    }
                    if (input.floors[2].plenumflag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum.zonename;
                    }
                    zoneareas[nzones - 3] = zoneareas[nzones - 2] = zoneareas[nzones - 1] = holder[0].length * holder[0].width;
                    zoneextsurfarea[nzones - 3] = zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 1] = 2 * (holder[0].length * holder[0].pheight + holder[0].width * holder[0].pheight);
                    zonevolumes[nzones - 3] = zonevolumes[nzones - 2] = zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }
            }


            return forward;

        }






        /// <summary>
        /// L-shape editor with its dialog shown. It copies each storey's floor parameters,
        /// construction names, window constructions and shading into holders and shows Form149 with
        /// the daylighting arrays. It then writes the returned parameters and storey count back,
        /// sets the plenum and basement flags from the first storey, rebuilds the building, and
        /// recomputes eight zones per storey plus any basement and plenums. Returns the form's
        /// forward flag.
        /// </summary>
        private bool call149(ref EnergyPlusLibrary.LShapeBuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes, ref EnergyPlusLibrary.EPDaylighting[] daylighting, ref EnergyPlusLibrary.EPDaylighting[] daylightingdefaults)
        {
            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();
            EnergyPlusLibrary.lshapefloorparms[] holder;
            holder = new EnergyPlusLibrary.lshapefloorparms[3];

            EnergyPlusLibrary.fivezoneconstructiontypes subholder;
            subholder = new EnergyPlusLibrary.fivezoneconstructiontypes();

            EnergyPlusLibrary.lshapewindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.lshapewindowconstructions();

            EnergyPlusLibrary.lshapeshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.lshapeshadingcontrols();


            if (input.nstories >= 1)
            {
                // Unlike storeys 2 and 3, the first storey is read without a null check on
                // floors[0], so it must already exist when this step opens.
                holder[0] = z.equatelfloorparms(input.fp[0]);
                // L-shape floor constructions come from zone 0 surfaces 0, 3, 4 and 5. The
                // basement picks surfaces 0, 6 and 14, plenum13 picks 0, 6 and 7, and plenum20
                // picks 0, 6 and 14, winning when both flags are set.
                subholder.Floor1constructions[0] = input.floors[0].zones[0].surfaces[0].constructionname;
                subholder.Floor1constructions[1] = input.floors[0].zones[0].surfaces[3].constructionname;
                subholder.Floor1constructions[2] = input.floors[0].zones[0].surfaces[4].constructionname;
                subholder.Floor1constructions[3] = input.floors[0].zones[0].surfaces[5].constructionname;
                if (input.floors[0].basementflag == true)
                {
                    subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                    subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[6].constructionname;
                    subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[14].constructionname;
                }
                if (input.floors[0].plenum13flag == true)
                {
                    subholder.Plenum1constructions[0] = input.floors[0].plenum13.surfaces[0].constructionname;
                    subholder.Plenum1constructions[1] = input.floors[0].plenum13.surfaces[6].constructionname;
                    subholder.Plenum1constructions[2] = input.floors[0].plenum13.surfaces[7].constructionname;
                }
                if (input.floors[0].plenum20flag == true)
                {
                    subholder.Plenum1constructions[0] = input.floors[0].plenum20.surfaces[0].constructionname;
                    subholder.Plenum1constructions[1] = input.floors[0].plenum20.surfaces[6].constructionname;
                    subholder.Plenum1constructions[2] = input.floors[0].plenum20.surfaces[14].constructionname;
                }
                // Six perimeter zones per storey carry windows. Shading goes to slot 6 × storey +
                // zone: 0 to 5, 6 to 11, then 12 to 17.
                for (int x = 0; x < 6; x++)
                {
                    if (input.floors[0].zones[x].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor1windows[x] = input.floors[0].zones[x].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[0].zones[x].surfaces[3].shadingcontrols[0] != null)
                    {
                        shadeholder.shadingcontrols[x] = z.equatewindowshadingcontrol(input.floors[0].zones[x].surfaces[3].shadingcontrols[0]);
                    }
                }

            }

            if (input.nstories >= 2)
            {
                holder[1] = z.equatelfloorparms(input.fp[1]);
                if (input.floors[1] != null)
                {
                    subholder.Floor2constructions[0] = input.floors[1].zones[0].surfaces[0].constructionname;
                    subholder.Floor2constructions[1] = input.floors[1].zones[0].surfaces[3].constructionname;
                    subholder.Floor2constructions[2] = input.floors[1].zones[0].surfaces[4].constructionname;
                    subholder.Floor2constructions[3] = input.floors[1].zones[0].surfaces[5].constructionname;
                    if (input.floors[1].plenum13flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum13.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum13.surfaces[6].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum13.surfaces[7].constructionname;
                    }
                    if (input.floors[1].plenum20flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum20.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum20.surfaces[6].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum20.surfaces[14].constructionname;
                    }

                    for (int x = 0; x < 6; x++)
                    {
                        if (input.floors[1].zones[x].surfaces[3].nwindows > 0)
                        {
                            windowholder.Floor2windows[x] = input.floors[1].zones[x].surfaces[3].windows[0].constructionname;
                        }
                        if (input.floors[1].zones[x].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[x + 6] = z.equatewindowshadingcontrol(input.floors[1].zones[x].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }

            }
            if (input.nstories >= 3)
            {
                holder[2] = z.equatelfloorparms(input.fp[2]);

                if (input.floors[2] != null)
                {
                    subholder.Floor3constructions[0] = input.floors[2].zones[0].surfaces[0].constructionname;
                    subholder.Floor3constructions[1] = input.floors[2].zones[0].surfaces[3].constructionname;
                    subholder.Floor3constructions[2] = input.floors[2].zones[0].surfaces[4].constructionname;
                    subholder.Floor3constructions[3] = input.floors[2].zones[0].surfaces[5].constructionname;
                }
                if (input.floors[2].plenum13flag == true)
                {
                    subholder.Plenum3constructions[0] = input.floors[2].plenum13.surfaces[0].constructionname;
                    subholder.Plenum3constructions[1] = input.floors[2].plenum13.surfaces[6].constructionname;
                    subholder.Plenum3constructions[2] = input.floors[2].plenum13.surfaces[7].constructionname;
                }
                if (input.floors[2].plenum20flag == true)
                {
                    subholder.Plenum3constructions[0] = input.floors[2].plenum20.surfaces[0].constructionname;
                    subholder.Plenum3constructions[1] = input.floors[2].plenum20.surfaces[6].constructionname;
                    subholder.Plenum3constructions[2] = input.floors[2].plenum20.surfaces[14].constructionname;
                }
                for (int x = 0; x < 6; x++)
                {
                    if (input.floors[2].zones[x].surfaces[3].nwindows > 0)
                    {
                        windowholder.Floor3windows[x] = input.floors[2].zones[x].surfaces[3].windows[0].constructionname;
                    }
                    if (input.floors[2].zones[x].surfaces[3].shadingcontrols[0] != null)
                    {
                        shadeholder.shadingcontrols[x + 12] = z.equatewindowshadingcontrol(input.floors[2].zones[x].surfaces[3].shadingcontrols[0]);
                    }
                }

            }

            Form149 h = new Form149();

            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone, daylighting, daylightingdefaults);

            h.ShowDialog();

            holder = h.GetData1();

            subholder = h.GetData2();

            windowholder = h.GetData3();

            int newstories = h.GetData4();

            shadeholder = h.GetData5();

            daylighting = h.GetData6();

            daylightingdefaults = h.GetData7();

            bool forward = h.forward;

            input.nstories = newstories;

            if (input.nstories >= 1)
            {
                input.fp[0] = z.equatelfloorparms(holder[0]);
            }
            if (input.nstories >= 2)
            {
                input.fp[1] = z.equatelfloorparms(holder[1]);
            }
            if (input.nstories >= 3)
            {
                input.fp[2] = z.equatelfloorparms(holder[2]);
            }


            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basmenttrue = true;
            }
            else
            {
                input.basmenttrue = false;
            }




            input.setuplshapebuilding();

            input.setuplshapevertices();

            input.setuplshapeconstructions(subholder, windowholder);

            input.setuplshapeshadings(shadeholder);



            // Eight zones per storey: six perimeter strips of depth ext, then two interior zones.
            // With length 20, width 30, end1 15, end2 10 and ext 4, the strips are 64, 44, 40, 60,
            // 24 and 104.
            if (input.nstories == 1)
            {
                nzones = 8;

                for (int x = 0; x < nzones; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }

                zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[1] = (holder[0].end1 - holder[0].ext) * holder[0].ext;
                zoneareas[2] = (holder[0].length - holder[0].end2) * holder[0].ext;
                zoneareas[3] = (holder[0].width - holder[0].end1) * holder[0].ext;

                zoneareas[4] = (holder[0].end2 - holder[0].ext) * holder[0].ext;
                zoneareas[5] = (holder[0].width - holder[0].ext) * holder[0].ext;

                // Half the corner rectangle where the interior strips meet goes to each interior
                // zone. In the example it is (2 × 7) / 2 = 7, so the interior zones are 70 + 7 =
                // 77 and 30 + 7 = 37, and all eight zones total 450.
                double interiorhallway = (holder[0].end2 - 2 * holder[0].ext) * (holder[0].end1 - 2 * holder[0].ext) / 2;


                zoneareas[6] = (holder[0].length - holder[0].end2) * (holder[0].end1 - 2 * holder[0].ext) + interiorhallway;
                zoneareas[7] = (holder[0].width - holder[0].end1) * (holder[0].end2 - 2 * holder[0].ext) + interiorhallway;



                zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[1] = holder[0].end1 * holder[0].height;
                zoneextsurfarea[2] = (holder[0].length - holder[0].end2) * holder[0].height;
                zoneextsurfarea[3] = (holder[0].width - holder[0].end1) * holder[0].height;
                zoneextsurfarea[4] = holder[0].end2 * holder[0].height;
                zoneextsurfarea[6] = holder[0].width * holder[0].height;
                zoneextsurfarea[7] = 0;
                zoneextsurfarea[8] = 0;

                for (int x = 0; x < 8; x++)
                {
                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }

                // Basement and plenum take the L footprint, the bounding box minus the notch: 20 ×
                // 30 − (30 − 15) × (20 − 10) = 450 in the example.
                if (input.basmenttrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones++;
                    if (input.floors[0].plenum13flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum13.zonename;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum20.zonename;
                    }
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    // An L's perimeter equals that of its bounding rectangle, so 2 × (length +
                    // width) × pheight is the full plenum wall area, 100 × pheight in the example.
                    zoneextsurfarea[nzones - 1] = 2 * (holder[0].length + holder[0].width) * holder[0].pheight;
                    zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }



            }
            else if (input.nstories == 2)
            {
                // Two storeys give 16 zones, with the second storey's metrics copied from the
                // first at indices 8 to 15.
                nzones = 16;
                for (int x = 0; x < 8; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 8; x < 16; x++)
                {
                    zonenames[x] = input.floors[1].zones[x-8].zonename;
                }

                zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[1] = (holder[0].end1 - holder[0].ext) * holder[0].ext;
                zoneareas[2] = (holder[0].length - holder[0].end2) * holder[0].ext;
                zoneareas[3] = (holder[0].width - holder[0].end1) * holder[0].ext;

                zoneareas[4] = (holder[0].end2 - holder[0].ext) * holder[0].ext;
                zoneareas[5] = (holder[0].width - holder[0].ext) * holder[0].ext;

                double interiorhallway = (holder[0].end2 - 2 * holder[0].ext) * (holder[0].end1 - 2 * holder[0].ext) / 2;


                zoneareas[6] = (holder[0].length - holder[0].end2) * (holder[0].end1 - 2 * holder[0].ext) + interiorhallway;
                zoneareas[7] = (holder[0].width - holder[0].end1) * (holder[0].end2 - 2 * holder[0].ext) + interiorhallway;



                zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[1] = holder[0].end1 * holder[0].height;
                zoneextsurfarea[2] = (holder[0].length - holder[0].end2) * holder[0].height;
                zoneextsurfarea[3] = (holder[0].width - holder[0].end1) * holder[0].height;
                zoneextsurfarea[4] = holder[0].end2 * holder[0].height;
                zoneextsurfarea[6] = holder[0].width * holder[0].height;
                zoneextsurfarea[7] = 0;
                zoneextsurfarea[8] = 0;

                for (int x = 0; x < 8; x++)
                {
                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }


                for (int x = 0; x < 8; x++)
                {
                    zoneareas[x+8] = zoneareas[x];
                    zoneextsurfarea[x+8] = zoneextsurfarea[x];
                    zonevolumes[x+8] = zonevolumes[x];
                }
                if (input.basmenttrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones+2;

                    if (input.floors[0].plenum13flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum13.zonename;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum20.zonename;
                    }

                    if (input.floors[1].plenum13flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum13.zonename;
                    }
                    if (input.floors[1].plenum20flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum20.zonename;
                    }

                    zoneareas[nzones - 2] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 2] = 2 * (holder[0].length + holder[0].width) * holder[0].pheight;
                    zonevolumes[nzones - 2] = holder[0].pheight * zoneareas[nzones - 1];

                    zoneareas[nzones - 1] = zoneareas[nzones - 2];
                    zoneextsurfarea[nzones - 1] = zoneextsurfarea[nzones - 2];
                    zonevolumes[nzones - 1] = zonevolumes[nzones - 2];
                }

            }
            else if (input.nstories >= 3)
            {
                // Any storey count of three or more is handled as three storeys, 24 zones, with
                // storeys 2 and 3 copying storey 1's metrics.
                nzones = 24;

                for (int x = 0; x < 8; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 8; x < 16; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 8].zonename;
                }
                for (int x = 16; x < 24; x++)
                {
                    zonenames[x] = input.floors[2].zones[x-16].zonename;
                }

                zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[1] = (holder[0].end1 - holder[0].ext) * holder[0].ext;
                zoneareas[2] = (holder[0].length - holder[0].end2) * holder[0].ext;
                zoneareas[3] = (holder[0].width - holder[0].end1) * holder[0].ext;

                zoneareas[4] = (holder[0].end2 - holder[0].ext) * holder[0].ext;
                zoneareas[5] = (holder[0].width - holder[0].ext) * holder[0].ext;

                double interiorhallway = (holder[0].end2 - 2 * holder[0].ext) * (holder[0].end1 - 2 * holder[0].ext) / 2;


                zoneareas[6] = (holder[0].length - holder[0].end2) * (holder[0].end1 - 2 * holder[0].ext) + interiorhallway;
                zoneareas[7] = (holder[0].width - holder[0].end1) * (holder[0].end2 - 2 * holder[0].ext) + interiorhallway;



                zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[1] = holder[0].end1 * holder[0].height;
                zoneextsurfarea[2] = (holder[0].length - holder[0].end2) * holder[0].height;
                zoneextsurfarea[3] = (holder[0].width - holder[0].end1) * holder[0].height;
                zoneextsurfarea[4] = holder[0].end2 * holder[0].height;
                zoneextsurfarea[6] = holder[0].width * holder[0].height;
                zoneextsurfarea[7] = 0;
                zoneextsurfarea[8] = 0;

                for (int x = 0; x < 8; x++)
                {
                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }

                for (int x = 0; x < 8; x++)
                {
                    zoneareas[x + 8] = zoneareas[x];
                    zoneextsurfarea[x + 8] = zoneextsurfarea[x];
                    zonevolumes[x + 8] = zonevolumes[x];
                }

                for (int x=0; x < 8; x++)
                {
                    zoneareas[x + 16] = zoneareas[x];
                    zoneextsurfarea[x + 16] = zoneextsurfarea[x];
                    zonevolumes[x + 16] = zonevolumes[x];
                }

                if (input.basmenttrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 3;

                    if (input.floors[0].plenum13flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum13.zonename;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum20.zonename;
                    }

                    if (input.floors[1].plenum13flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum13.zonename;
                    }
                    if (input.floors[1].plenum20flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum20.zonename;
                    }

                    if (input.floors[2].plenum13flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum13.zonename;
                    }
                    if (input.floors[2].plenum20flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum20.zonename;
                    }

                    zoneareas[nzones - 3] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 3] = 2 * (holder[0].length + holder[0].width) * holder[0].pheight;
                    zonevolumes[nzones - 3] = holder[0].pheight * zoneareas[nzones - 1];

                    zoneareas[nzones - 1] = zoneareas[nzones - 2] = zoneareas[nzones - 3];
                    zoneextsurfarea[nzones - 1] = zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 3];
                    zonevolumes[nzones - 1] = zonevolumes[nzones - 2] = zonevolumes[nzones - 3];

                    
                }

            }


            return forward;

        }


        /// <summary>
        /// Headless L-shape rebuild used by callsimplebuildingform. Collection, write-back and zone
        /// metrics match call149, but Form149 is set up without daylighting arrays and is never
        /// shown.
        /// </summary>
        private void call149nodisplay(ref EnergyPlusLibrary.LShapeBuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes)
        {
            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();
            EnergyPlusLibrary.lshapefloorparms[] holder;
            holder = new EnergyPlusLibrary.lshapefloorparms[3];

            EnergyPlusLibrary.fivezoneconstructiontypes subholder;
            subholder = new EnergyPlusLibrary.fivezoneconstructiontypes();

            EnergyPlusLibrary.lshapewindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.lshapewindowconstructions();

            EnergyPlusLibrary.lshapeshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.lshapeshadingcontrols();


            if (input.nstories >= 1)
            {
                holder[0] = z.equatelfloorparms(input.fp[0]);
                // Here the first storey is guarded by a null check, so a building that has not
                // been built yet passes only its floor parameters to the form.
                if (input.floors[0] != null)
                {
                    subholder.Floor1constructions[0] = input.floors[0].zones[0].surfaces[0].constructionname;
                    subholder.Floor1constructions[1] = input.floors[0].zones[0].surfaces[3].constructionname;
                    subholder.Floor1constructions[2] = input.floors[0].zones[0].surfaces[4].constructionname;
                    subholder.Floor1constructions[3] = input.floors[0].zones[0].surfaces[5].constructionname;
                    if (input.floors[0].basementflag == true)
                    {
                        subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                        subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[6].constructionname;
                        subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[14].constructionname;
                    }
                    if (input.floors[0].plenum13flag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum13.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum13.surfaces[6].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum13.surfaces[7].constructionname;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        subholder.Plenum1constructions[0] = input.floors[0].plenum20.surfaces[0].constructionname;
                        subholder.Plenum1constructions[1] = input.floors[0].plenum20.surfaces[6].constructionname;
                        subholder.Plenum1constructions[2] = input.floors[0].plenum20.surfaces[14].constructionname;
                    }
                    for (int x = 0; x < 6; x++)
                    {
                        if (input.floors[0].zones[x].surfaces[3].nwindows > 0)
                        {
                            windowholder.Floor1windows[x] = input.floors[0].zones[x].surfaces[3].windows[0].constructionname;
                        }
                        if (input.floors[0].zones[x].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[x] = z.equatewindowshadingcontrol(input.floors[0].zones[x].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
                                
            }

            if (input.nstories >= 2)
            {
                holder[1] = z.equatelfloorparms(input.fp[1]);
                if (input.floors[1] != null)
                {
                    subholder.Floor2constructions[0] = input.floors[1].zones[0].surfaces[0].constructionname;
                    subholder.Floor2constructions[1] = input.floors[1].zones[0].surfaces[3].constructionname;
                    subholder.Floor2constructions[2] = input.floors[1].zones[0].surfaces[4].constructionname;
                    subholder.Floor2constructions[3] = input.floors[1].zones[0].surfaces[5].constructionname;
                    if (input.floors[1].plenum13flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum13.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum13.surfaces[6].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum13.surfaces[7].constructionname;
                    }
                    if (input.floors[1].plenum20flag == true)
                    {
                        subholder.Plenum2constructions[0] = input.floors[1].plenum20.surfaces[0].constructionname;
                        subholder.Plenum2constructions[1] = input.floors[1].plenum20.surfaces[6].constructionname;
                        subholder.Plenum2constructions[2] = input.floors[1].plenum20.surfaces[14].constructionname;
                    }

                    for (int x = 0; x < 6; x++)
                    {
                        if (input.floors[1].zones[x].surfaces[3].nwindows > 0)
                        {
                            windowholder.Floor2windows[x] = input.floors[1].zones[x].surfaces[3].windows[0].constructionname;
                        }
                        if (input.floors[1].zones[x].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[x + 6] = z.equatewindowshadingcontrol(input.floors[1].zones[x].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
              
            }
            if (input.nstories >= 3)
            {
                holder[2] = z.equatelfloorparms(input.fp[2]);

                if (input.floors[2] != null)
                {
                    subholder.Floor3constructions[0] = input.floors[2].zones[0].surfaces[0].constructionname;
                    subholder.Floor3constructions[1] = input.floors[2].zones[0].surfaces[3].constructionname;
                    subholder.Floor3constructions[2] = input.floors[2].zones[0].surfaces[4].constructionname;
                    subholder.Floor3constructions[3] = input.floors[2].zones[0].surfaces[5].constructionname;
                    if (input.floors[2].plenum13flag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum13.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum13.surfaces[6].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum13.surfaces[7].constructionname;
                    }
                    if (input.floors[2].plenum20flag == true)
                    {
                        subholder.Plenum3constructions[0] = input.floors[2].plenum20.surfaces[0].constructionname;
                        subholder.Plenum3constructions[1] = input.floors[2].plenum20.surfaces[6].constructionname;
                        subholder.Plenum3constructions[2] = input.floors[2].plenum20.surfaces[14].constructionname;
                    }
                    for (int x = 0; x < 6; x++)
                    {
                        if (input.floors[2].zones[x].surfaces[3].nwindows > 0)
                        {
                            windowholder.Floor3windows[x] = input.floors[2].zones[x].surfaces[3].windows[0].constructionname;
                        }
                        if (input.floors[2].zones[x].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[x + 12] = z.equatewindowshadingcontrol(input.floors[2].zones[x].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
               
            }

            Form149 h = new Form149();

            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone);

            // Same headless sequence as the other rebuilds: fixed combo indices and forceshutdown,
            // then the Get calls.
            h.setcombo15(4);
            h.setcombo41(208);
            h.forceshutdown();

            holder = h.GetData1();

            subholder = h.GetData2();

            windowholder = h.GetData3();

            h.GetData4();

            shadeholder = h.GetData5();



            if (input.nstories >= 1)
            {
                input.fp[0] = z.equatelfloorparms(holder[0]);
            }
            if (input.nstories >= 2)
            {
                input.fp[1] = z.equatelfloorparms(holder[1]);
            }
            if (input.nstories >= 3)
            {
                input.fp[2] = z.equatelfloorparms(holder[2]);
            }


            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basmenttrue = true;
            }
            else
            {
                input.basmenttrue = false;
            }




            input.setuplshapebuilding();

            input.setuplshapevertices();

            input.setuplshapeconstructions(subholder, windowholder);

            input.setuplshapeshadings(shadeholder);



            // Zone arrays follow the L-shape formulas and ordering of call149; the 20 by 30
            // example there applies here unchanged.
            if (input.nstories == 1)
            {
                nzones = 8;

                for (int x = 0; x < nzones; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }

                zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[1] = (holder[0].end1 - holder[0].ext) * holder[0].ext;
                zoneareas[2] = (holder[0].length - holder[0].end2) * holder[0].ext;
                zoneareas[3] = (holder[0].width - holder[0].end1) * holder[0].ext;

                zoneareas[4] = (holder[0].end2 - holder[0].ext) * holder[0].ext;
                zoneareas[5] = (holder[0].width - holder[0].ext) * holder[0].ext;

                double interiorhallway = (holder[0].end2 - 2 * holder[0].ext) * (holder[0].end1 - 2 * holder[0].ext) / 2;


                zoneareas[6] = (holder[0].length - holder[0].end2) * (holder[0].end1 - 2 * holder[0].ext) + interiorhallway;
                zoneareas[7] = (holder[0].width - holder[0].end1) * (holder[0].end2 - 2 * holder[0].ext) + interiorhallway;



                zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[1] = holder[0].end1 * holder[0].height;
                zoneextsurfarea[2] = (holder[0].length - holder[0].end2) * holder[0].height;
                zoneextsurfarea[3] = (holder[0].width - holder[0].end1) * holder[0].height;
                zoneextsurfarea[4] = holder[0].end2 * holder[0].height;
                zoneextsurfarea[6] = holder[0].width * holder[0].height;
                zoneextsurfarea[7] = 0;
                zoneextsurfarea[8] = 0;

                for (int x = 0; x < 8; x++)
                {
                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }

                if (input.basmenttrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones++;
                    if (input.floors[0].plenum13flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum13.zonename;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[0].plenum20.zonename;
                    }
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 2 * (holder[0].length + holder[0].width) * holder[0].pheight;
                    zonevolumes[nzones - 1] = holder[0].pheight * zoneareas[nzones - 1];
                }

            }
            else if (input.nstories == 2)
            {
                nzones = 16;
                for (int x = 0; x < 8; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 8; x < 16; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 8].zonename;
                }

                zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[1] = (holder[0].end1 - holder[0].ext) * holder[0].ext;
                zoneareas[2] = (holder[0].length - holder[0].end2) * holder[0].ext;
                zoneareas[3] = (holder[0].width - holder[0].end1) * holder[0].ext;

                zoneareas[4] = (holder[0].end2 - holder[0].ext) * holder[0].ext;
                zoneareas[5] = (holder[0].width - holder[0].ext) * holder[0].ext;

                double interiorhallway = (holder[0].end2 - 2 * holder[0].ext) * (holder[0].end1 - 2 * holder[0].ext) / 2;


                zoneareas[6] = (holder[0].length - holder[0].end2) * (holder[0].end1 - 2 * holder[0].ext) + interiorhallway;
                zoneareas[7] = (holder[0].width - holder[0].end1) * (holder[0].end2 - 2 * holder[0].ext) + interiorhallway;



                zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[1] = holder[0].end1 * holder[0].height;
                zoneextsurfarea[2] = (holder[0].length - holder[0].end2) * holder[0].height;
                zoneextsurfarea[3] = (holder[0].width - holder[0].end1) * holder[0].height;
                zoneextsurfarea[4] = holder[0].end2 * holder[0].height;
                zoneextsurfarea[6] = holder[0].width * holder[0].height;
                zoneextsurfarea[7] = 0;
                zoneextsurfarea[8] = 0;

                for (int x = 0; x < 8; x++)
                {
                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }


                for (int x = 0; x < 8; x++)
                {
                    zoneareas[x + 8] = zoneareas[x];
                    zoneextsurfarea[x + 8] = zoneextsurfarea[x];
                    zonevolumes[x + 8] = zonevolumes[x];
                }
                if (input.basmenttrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 2;

                    if (input.floors[0].plenum13flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum13.zonename;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[0].plenum20.zonename;
                    }

                    if (input.floors[1].plenum13flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum13.zonename;
                    }
                    if (input.floors[1].plenum20flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[1].plenum20.zonename;
                    }

                    zoneareas[nzones - 2] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 2] = 2 * (holder[0].length + holder[0].width) * holder[0].pheight;
                    zonevolumes[nzones - 2] = holder[0].pheight * zoneareas[nzones - 1];

                    zoneareas[nzones - 1] = zoneareas[nzones - 2];
                    zoneextsurfarea[nzones - 1] = zoneextsurfarea[nzones - 2];
                    zonevolumes[nzones - 1] = zonevolumes[nzones - 2];
                }

            }
            else if (input.nstories >= 3)
            {
                nzones = 24;

                for (int x = 0; x < 8; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }
                for (int x = 8; x < 16; x++)
                {
                    zonenames[x] = input.floors[1].zones[x - 8].zonename;
                }
                for (int x = 16; x < 24; x++)
                {
                    zonenames[x] = input.floors[2].zones[x-16].zonename;
                }

                zoneareas[0] = (holder[0].length - holder[0].ext) * holder[0].ext;
                zoneareas[1] = (holder[0].end1 - holder[0].ext) * holder[0].ext;
                zoneareas[2] = (holder[0].length - holder[0].end2) * holder[0].ext;
                zoneareas[3] = (holder[0].width - holder[0].end1) * holder[0].ext;

                zoneareas[4] = (holder[0].end2 - holder[0].ext) * holder[0].ext;
                zoneareas[5] = (holder[0].width - holder[0].ext) * holder[0].ext;

                double interiorhallway = (holder[0].end2 - 2 * holder[0].ext) * (holder[0].end1 - 2 * holder[0].ext) / 2;


                zoneareas[6] = (holder[0].length - holder[0].end2) * (holder[0].end1 - 2 * holder[0].ext) + interiorhallway;
                zoneareas[7] = (holder[0].width - holder[0].end1) * (holder[0].end2 - 2 * holder[0].ext) + interiorhallway;



                zoneextsurfarea[0] = holder[0].length * holder[0].height;
                zoneextsurfarea[1] = holder[0].end1 * holder[0].height;
                zoneextsurfarea[2] = (holder[0].length - holder[0].end2) * holder[0].height;
                zoneextsurfarea[3] = (holder[0].width - holder[0].end1) * holder[0].height;
                zoneextsurfarea[4] = holder[0].end2 * holder[0].height;
                zoneextsurfarea[6] = holder[0].width * holder[0].height;
                zoneextsurfarea[7] = 0;
                zoneextsurfarea[8] = 0;

                for (int x = 0; x < 8; x++)
                {
                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }

                for (int x = 0; x < 8; x++)
                {
                    zoneareas[x + 8] = zoneareas[x];
                    zoneextsurfarea[x + 8] = zoneextsurfarea[x];
                    zonevolumes[x + 8] = zonevolumes[x];
                }

                for (int x = 0; x < 8; x++)
                {
                    zoneareas[x + 16] = zoneareas[x];
                    zoneextsurfarea[x + 16] = zoneextsurfarea[x];
                    zonevolumes[x + 16] = zonevolumes[x];
                }

                if (input.basmenttrue == true)
                {
                    nzones++;
                    zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                    zoneareas[nzones - 1] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 1] = 0;
                    zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
                }

                if (input.returnplenum == true)
                {
                    nzones = nzones + 3;

                    if (input.floors[0].plenum13flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum13.zonename;
                    }
                    if (input.floors[0].plenum20flag == true)
                    {
                        zonenames[nzones - 3] = input.floors[0].plenum20.zonename;
                    }

                    if (input.floors[1].plenum13flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum13.zonename;
                    }
                    if (input.floors[1].plenum20flag == true)
                    {
                        zonenames[nzones - 2] = input.floors[1].plenum20.zonename;
                    }

                    if (input.floors[2].plenum13flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum13.zonename;
                    }
                    if (input.floors[2].plenum20flag == true)
                    {
                        zonenames[nzones - 1] = input.floors[2].plenum20.zonename;
                    }

                    zoneareas[nzones - 3] = holder[0].length * holder[0].width - (holder[0].width - holder[0].end1) * (holder[0].length - holder[0].end2);
                    zoneextsurfarea[nzones - 3] = 2 * (holder[0].length + holder[0].width) * holder[0].pheight;
                    zonevolumes[nzones - 3] = holder[0].pheight * zoneareas[nzones - 1];

                    zoneareas[nzones - 1] = zoneareas[nzones - 2] = zoneareas[nzones - 3];
                    zoneextsurfarea[nzones - 1] = zoneextsurfarea[nzones - 2] = zoneextsurfarea[nzones - 3];
                    zonevolumes[nzones - 1] = zonevolumes[nzones - 2] = zonevolumes[nzones - 3];

                    
                }

            }


        }



        /// <summary>
        /// Headless T-shape rebuild used by callsimplebuildingform. It collects per-storey floor
        /// parameters, construction names, window constructions and shading for up to three storeys
        /// and runs Form152 without display. It then writes back the storey count and parameters,
        /// sets the plenum and basement flags from the first storey, and rebuilds the building.
        /// Zone areas and exterior areas come from the library's area functions, and per-storey
        /// zone counts from each floor's nzonesperfloor.
        /// </summary>
        private void call152nodisplay(ref EnergyPlusLibrary.TShapeBuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes)
        {
            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();

            EnergyPlusLibrary.tshapefloorparms[] holder;
            holder = new EnergyPlusLibrary.tshapefloorparms[3];

            EnergyPlusLibrary.abstractconstructiontypes  subholder;
            subholder = new EnergyPlusLibrary.abstractconstructiontypes ();

            EnergyPlusLibrary.abstractwindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.abstractwindowconstructions();



            EnergyPlusLibrary.abstractshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.abstractshadingcontrols();


            // exiterinsertion is the storey count capped at three; the guard above keeps it at
            // least one. It bounds both the collection loop and the write-back of fp.
            int exiterinsertion=1;


            if (input.nstories >= 1)
            {
                exiterinsertion = 1;
            }
            if (input.nstories >= 2)
            {
                exiterinsertion = 2;
            }
            if (input.nstories >= 3)
            {
                exiterinsertion = 3;
            }
            for (int x = 0; x < exiterinsertion; x++)
            {
                if (input.nstories >= (x+1))
                {
                    holder[x] = z.equatetfloorparms(input.fp[x]);
                    if (input.floors[x] != null)
                    {

                        subholder.Floorconstructions[x, 0] = input.floors[0].zones[x].surfaces[0].constructionname;
                        subholder.Floorconstructions[x, 1] = input.floors[0].zones[x].surfaces[3].constructionname;
                        subholder.Floorconstructions[x, 2] = input.floors[0].zones[x].surfaces[4].constructionname;
                        subholder.Floorconstructions[x, 3] = input.floors[0].zones[x].surfaces[5].constructionname;
                        // plenumflag1 reads the storey's own plenum, and plenumflag2 reads the
                        // first storey's plenum at surface x. The second and third construction
                        // surfaces sit at offsets nperimeterzones and nperimeterzones +
                        // nzonesperfloor. plenumflag2 wins when both flags are set.
                        if (input.floors[x].plenumflag1 == true)
                        {
                            subholder.Plenumconstructions[x, 0] = input.floors[x].plenum.surfaces[0].constructionname;
                            subholder.Plenumconstructions[x, 1] = input.floors[x].plenum.surfaces[input.floors[x].nperimeterzones].constructionname;
                            subholder.Plenumconstructions[x, 2] = input.floors[x].plenum.surfaces[input.floors[x].nperimeterzones + input.floors[x].nzonesperfloor].constructionname;
                        }
                        if (input.floors[x].plenumflag2 == true)
                        {
                            subholder.Plenumconstructions[x, 0] = input.floors[0].plenum.surfaces[x].constructionname;
                            subholder.Plenumconstructions[x, 1] = input.floors[0].plenum.surfaces[input.floors[x].nperimeterzones].constructionname;
                            subholder.Plenumconstructions[x, 2] = input.floors[0].plenum.surfaces[input.floors[x].nperimeterzones + input.floors[x].nzonesperfloor].constructionname;
                        }
                        // Windows and shading are collected only for perimeter zones. Shading
                        // slots are 8 × storey + zone, giving each storey eight slots.
                        for (int y = 0; y < input.floors[x].nperimeterzones; y++)
                        {
                            if (input.floors[x].zones[y].surfaces[3].nwindows > 0)
                            {
                                windowholder.Floorwindows[x, y] = input.floors[x].zones[y].surfaces[3].windows[0].constructionname;
                            }
                        }

                        for (int y = 0; y < input.floors[x].nperimeterzones; y++)
                        {
                            if (input.floors[x].zones[y].surfaces[3].shadingcontrols[0] != null)
                            {
                                shadeholder.shadingcontrols[8 * x + y] = z.equatewindowshadingcontrol(input.floors[x].zones[y].surfaces[3].shadingcontrols[0]);
                            }
                        }
                    }
                }
            }



            // The basement's second and third construction surfaces use the same offsets as the
            // plenum: nperimeterzones and nperimeterzones + nzonesperfloor.
            if (input.nstories >= 1 && input.floors[0] != null && input.floors[0].basementflag == true)
            {
                subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[input.floors[0].nperimeterzones].constructionname;
                subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[input.floors[0].nperimeterzones + input.floors[0].nzonesperfloor].constructionname;
            }



            Form152 h = new Form152();

            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone);

            // The form is driven exactly as in the other headless rebuilds, without any user
            // input.
            h.setcombo15(4);
            h.setcombo41(208);
            h.forceshutdown();


            holder = h.GetData1();
            subholder = h.GetData2();

            windowholder = h.GetData3();


            int newstories = h.GetData4();
            shadeholder = h.GetData5();


            // The returned storey count replaces input.nstories, and exiterinsertion is recomputed
            // from it before the write-back.
            input.nstories = newstories;
            exiterinsertion = 1;

            if (input.nstories >= 1)
            {
                exiterinsertion = 1;
            }
            if (input.nstories >= 2)
            {
                exiterinsertion = 2;
            }
            if (input.nstories >= 3)
            {
                exiterinsertion = 3;
            }
            // Only the first exiterinsertion floor parameter sets are written back.
            for (int x = 0; x < exiterinsertion; x++)
            {
                input.fp[x] = z.equatetfloorparms(holder[x]);
            }



            // As in the other shapes, the first storey's pheight and bheight alone switch plenums
            // and the basement on or off.
            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basementtrue = true;
            }
            else
            {
                input.basementtrue = false;
            }




            // Regeneration uses the parameters and flags just written back; the T building class
            // uses its own setup method names.
            input.setupbuilding();

            input.setupallvertices();



            input.setupconstructions(subholder, windowholder);

            input.setupshadings(shadeholder);



            // nzones is rebuilt from zero as a running sum of zones per storey; the basement and
            // plenums are appended after all storeys.
            nzones = 0;
            if (input.nstories >= 1)
            {
                nzones = nzones + input.floors[0].nzonesperfloor;

                for (int x = 0; x < input.floors[0].nzonesperfloor; x++)
                {
                    zonenames[x] = input.floors[0].zones[x].zonename;
                }

                EnergyPlusLibrary.computeareas sg = new EnergyPlusLibrary.computeareas();


                // CopyTo writes the whole returned array from index 0, so zoneareas and
                // zoneextsurfarea must be at least as long as the arrays computetshapeareas and
                // computeextsurfaceareas return.
                sg.computetshapeareas(holder[0]).CopyTo(zoneareas, 0);
                sg.computeextsurfaceareas(holder[0]).CopyTo(zoneextsurfarea, 0);


                for (int x = 0; x < nzones; x++)
                {

                    zonevolumes[x] = zoneareas[x] * holder[0].height;
                }

            }




            // The second storey's zones are placed after the first storey's, starting at offset
            // floors[0].nzonesperfloor.
            if (input.nstories >= 2)
            {
                nzones = nzones + input.floors[1].nzonesperfloor;
                for (int x = 0; x < input.floors[1].nzonesperfloor; x++)
                {
                    zonenames[x + input.floors[0].nzonesperfloor] = input.floors[1].zones[x].zonename;
                }

                EnergyPlusLibrary.computeareas sg = new EnergyPlusLibrary.computeareas();

                double[] targzz, targzzz;
                targzz = new double[input.floors[1].nzonesperfloor];
                targzzz = new double[input.floors[1].nzonesperfloor];

                targzz = sg.computetshapeareas(holder[1]);
                targzzz = sg.computeextsurfaceareas(holder[1]);


                for (int x = 0; x < input.floors[1].nzonesperfloor; x++)
                {
                    zoneareas[x + input.floors[0].nzonesperfloor] = targzz[x];
                    zoneextsurfarea[x + input.floors[0].nzonesperfloor] = targzzz[x];
                    zonevolumes[x + input.floors[0].nzonesperfloor] = zoneareas[x] * holder[1].height;
                }

            }



            if (input.nstories >= 3)
            {
                nzones = nzones + input.floors[2].nzonesperfloor;
                for (int x = 0; x < input.floors[2].nzonesperfloor; x++)
                {
                    zonenames[x + input.floors[0].nzonesperfloor + input.floors[1].nzonesperfloor] = input.floors[2].zones[x].zonename;
                }

                EnergyPlusLibrary.computeareas sg = new EnergyPlusLibrary.computeareas();

                double[] targzz, targzzz;
                targzz = new double[input.floors[2].nzonesperfloor];
                targzzz = new double[input.floors[2].nzonesperfloor];

                targzz = sg.computetshapeareas(holder[2]);
                targzzz = sg.computeextsurfaceareas(holder[2]);

                // y is the index where the third storey's zones start, after both lower storeys.
                int y = input.floors[0].nzonesperfloor + input.floors[1].nzonesperfloor;

                for (int x = 0; x < input.floors[2].nzonesperfloor; x++)
                {
                    zoneareas[x + y] = targzz[x];
                    zoneextsurfarea[x + y] = targzzz[x];
                    zonevolumes[x + y] = zoneareas[x] * holder[1].height;
                }

            }





            // The basement area is element 0 of bsmtareas for the first storey's parameters, and
            // its exterior area is fixed at 0.
            if (input.basementtrue == true)
            {
                nzones++;
                zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                double[] targz = new double[2];

                EnergyPlusLibrary.computeareas jh = new EnergyPlusLibrary.computeareas();

                targz = jh.bsmtareas(holder[0]);

                zoneareas[nzones - 1] = targz[0];
                zoneextsurfarea[nzones - 1] = 0;
                zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
            }

            // One plenum zone per storey is appended. Its name is set only when one of that
            // storey's plenum flags is on; otherwise the slot keeps its earlier name. Each
            // plenum's area and exterior area come from bsmtareas for that storey's own
            // parameters.
            if (input.returnplenum == true)
            {
                for (int x = 0; x < exiterinsertion; x++)
                {
                    nzones++;
                    if ((input.floors[x].plenumflag1 == true)||(input.floors[x].plenumflag2 == true))
                    {
                        zonenames[nzones - 1] = input.floors[x].plenum.zonename;
                    }

                    double[] targz = new double[2];

                    EnergyPlusLibrary.computeareas jh = new EnergyPlusLibrary.computeareas();

                    targz = jh.bsmtareas(holder[x]);
                    zoneareas[nzones - 1] = targz[0];
                    zoneextsurfarea[nzones - 1] = targz[1]; 
                    zonevolumes[nzones - 1] = holder[x].pheight * zoneareas[nzones - 1];
                }
            }

        }



        /// <summary>
        /// T-shape editor with its dialog shown. It follows call152nodisplay, but Form152 is shown
        /// with the daylighting arrays, floors are read without null checks, and the form's forward
        /// flag is returned after the building and zone arrays are rebuilt.
        /// </summary>
        private bool call152(ref EnergyPlusLibrary.TShapeBuilding input, ref string[] zonenames, ref int nzones, ref double[] zoneareas, ref double[] zoneextsurfarea, ref double[] zonevolumes, ref EnergyPlusLibrary.EPDaylighting[] daylighting, ref EnergyPlusLibrary.EPDaylighting[] daylightingdefaults)
        {
            if (input.nstories <= 0)
            {
                input.nstories = 1;
                input.initialize1floor();
            }



            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();

            EnergyPlusLibrary.tshapefloorparms[] holder;
            holder = new EnergyPlusLibrary.tshapefloorparms[3];

            EnergyPlusLibrary.abstractconstructiontypes  subholder;
            subholder = new EnergyPlusLibrary.abstractconstructiontypes ();

            EnergyPlusLibrary.abstractwindowconstructions windowholder;
            windowholder = new EnergyPlusLibrary.abstractwindowconstructions();



            EnergyPlusLibrary.abstractshadingcontrols shadeholder;
            shadeholder = new EnergyPlusLibrary.abstractshadingcontrols();

            int exiterinsertion=1;


            if (input.nstories >= 1)
            {
                exiterinsertion = 1;
            }
            if (input.nstories >= 2)
            {
                exiterinsertion = 2;
            }
            if (input.nstories >= 3)
            {
                exiterinsertion = 3;
            }
            for (int x = 0; x < exiterinsertion; x++)
            {
                if (input.nstories >= (x+1))
                {
                    holder[x] = z.equatetfloorparms(input.fp[x]);

                    // floors[x] is read without a null check, so every storey up to the capped
                    // count must exist when this step opens.
                    subholder.Floorconstructions[x, 0] = input.floors[0].zones[x].surfaces[0].constructionname;
                    subholder.Floorconstructions[x, 1] = input.floors[0].zones[x].surfaces[3].constructionname;
                    subholder.Floorconstructions[x, 2] = input.floors[0].zones[x].surfaces[4].constructionname;
                    subholder.Floorconstructions[x, 3] = input.floors[0].zones[x].surfaces[5].constructionname;
                    if (input.floors[x].plenumflag1 == true)
                    {
                        subholder.Plenumconstructions[x, 0] = input.floors[x].plenum.surfaces[0].constructionname;
                        subholder.Plenumconstructions[x, 1] = input.floors[x].plenum.surfaces[input.floors[x].nperimeterzones].constructionname;
                        subholder.Plenumconstructions[x, 2] = input.floors[x].plenum.surfaces[input.floors[x].nperimeterzones + input.floors[x].nzonesperfloor].constructionname;

                    }
                    if (input.floors[x].plenumflag2 == true)
                    {
                        subholder.Plenumconstructions[x, 0] = input.floors[0].plenum.surfaces[x].constructionname;
                        subholder.Plenumconstructions[x, 1] = input.floors[0].plenum.surfaces[input.floors[x].nperimeterzones].constructionname;
                        subholder.Plenumconstructions[x, 2] = input.floors[0].plenum.surfaces[input.floors[x].nperimeterzones + input.floors[x].nzonesperfloor].constructionname;


                    }
                    for (int y = 0; y < input.floors[x].nperimeterzones; y++)
                    {
                        if (input.floors[x].zones[y].surfaces[3].nwindows > 0)
                        {
                            windowholder.Floorwindows[x, y] = input.floors[x].zones[y].surfaces[3].windows[0].constructionname;
                        }
                    }

                    for (int y = 0; y < input.floors[x].nperimeterzones; y++)
                    {
                        if (input.floors[x].zones[y].surfaces[3].shadingcontrols[0] != null)
                        {
                            shadeholder.shadingcontrols[8 * x + y] = z.equatewindowshadingcontrol(input.floors[x].zones[y].surfaces[3].shadingcontrols[0]);
                        }
                    }
                }
            }



            if (input.nstories >= 1)
            {
                // Basement constructions are collected only from the first storey, and only when
                // its basement flag is set.
                if (input.floors[0].basementflag == true)
                {
                    subholder.Bsmtconstructions[0] = input.floors[0].bsmt.surfaces[0].constructionname;
                    subholder.Bsmtconstructions[1] = input.floors[0].bsmt.surfaces[input.floors[0].nperimeterzones].constructionname;
                    subholder.Bsmtconstructions[2] = input.floors[0].bsmt.surfaces[input.floors[0].nperimeterzones + input.floors[0].nzonesperfloor].constructionname;
                }

            }



            Form152 h = new Form152();

            // This SetData overload adds the two daylighting arrays, which come back through
            // GetData6 and GetData7.
            h.SetData(input.nstories, holder, subholder, windowholder, si, shadeholder, climatezone, daylighting, daylightingdefaults);

            h.ShowDialog();

            holder = h.GetData1();
            subholder = h.GetData2();

            windowholder = h.GetData3();


            int newstories = h.GetData4();
            shadeholder = h.GetData5();

            daylighting = h.GetData6();

            daylightingdefaults = h.GetData7();

            input.nstories = newstories;
            exiterinsertion = 1;

            if (input.nstories >= 1)
            {
                exiterinsertion = 1;
            }
            if (input.nstories >= 2)
            {
                exiterinsertion = 2;
            }
            if (input.nstories >= 3)
            {
                exiterinsertion = 3;
            }
            for (int x = 0; x < exiterinsertion; x++)
            {

                input.fp[x] = z.equatetfloorparms(holder[x]);
            }



            // The flag is captured after fp is written back but before the rebuild; Next and Back
            // both lead to the rebuild below.
            bool forward = h.forward;



            if (input.fp[0].pheight > 0)
            {
                input.returnplenum = true;
            }
            else
            {
                input.returnplenum = false;
            }
            if (input.fp[0].bheight > 0)
            {
                input.basementtrue = true;
            }
            else
            {
                input.basementtrue = false;
            }




            input.setupbuilding();

            input.setupallvertices();



            input.setupconstructions(subholder, windowholder);

            input.setupshadings(shadeholder);



             // The zone arrays are then refilled the same way as in call152nodisplay.
             nzones = 0;
             if (input.nstories >= 1)
             {
                 nzones = nzones + input.floors[0].nzonesperfloor;

                 for (int x = 0; x < input.floors[0].nzonesperfloor; x++)
                 {
                     zonenames[x] = input.floors[0].zones[x].zonename;
                 }

                 EnergyPlusLibrary.computeareas sg = new EnergyPlusLibrary.computeareas();


                 sg.computetshapeareas(holder[0]).CopyTo(zoneareas, 0);
                 sg.computeextsurfaceareas(holder[0]).CopyTo(zoneextsurfarea, 0);


                 for (int x = 0; x < nzones; x++)
                 {

                     zonevolumes[x] = zoneareas[x] * holder[0].height;
                 }

             }




             if (input.nstories >= 2)
             {
                 nzones = nzones + input.floors[1].nzonesperfloor;
                 for (int x = 0; x < input.floors[1].nzonesperfloor; x++)
                 {
                     zonenames[x + input.floors[0].nzonesperfloor] = input.floors[1].zones[x].zonename;
                 }

                 EnergyPlusLibrary.computeareas sg = new EnergyPlusLibrary.computeareas();

                 double[] targzz, targzzz;
                 targzz = new double[input.floors[1].nzonesperfloor];
                 targzzz = new double[input.floors[1].nzonesperfloor];

                 targzz = sg.computetshapeareas(holder[1]);
                 targzzz = sg.computeextsurfaceareas(holder[1]);


                 for (int x = 0; x < input.floors[1].nzonesperfloor; x++)
                 {
                     zoneareas[x + input.floors[0].nzonesperfloor] = targzz[x];
                     zoneextsurfarea[x + input.floors[0].nzonesperfloor] = targzzz[x];
                     zonevolumes[x + input.floors[0].nzonesperfloor] = zoneareas[x] * holder[1].height;
                 }

             }



             if (input.nstories >= 3)
             {
                 nzones = nzones + input.floors[2].nzonesperfloor;
                 for (int x = 0; x < input.floors[2].nzonesperfloor; x++)
                 {
                     zonenames[x + input.floors[0].nzonesperfloor + input.floors[1].nzonesperfloor] = input.floors[2].zones[x].zonename;
                 }

                 EnergyPlusLibrary.computeareas sg = new EnergyPlusLibrary.computeareas();

                 double[] targzz, targzzz;
                 targzz = new double[input.floors[2].nzonesperfloor];
                 targzzz = new double[input.floors[2].nzonesperfloor];

                 targzz = sg.computetshapeareas(holder[2]);
                 targzzz = sg.computeextsurfaceareas(holder[2]);

                 int y = input.floors[0].nzonesperfloor + input.floors[1].nzonesperfloor;

                 for (int x = 0; x < input.floors[2].nzonesperfloor; x++)
                 {
                     zoneareas[x + y] = targzz[x];
                     zoneextsurfarea[x + y] = targzzz[x];
                     zonevolumes[x + y] = zoneareas[x] * holder[1].height;
                 }

             }





             if (input.basementtrue == true)
             {
                 nzones++;
                 zonenames[nzones - 1] = input.floors[0].bsmt.zonename;
                 double[] targz = new double[2];

                 EnergyPlusLibrary.computeareas jh = new EnergyPlusLibrary.computeareas();

                 targz = jh.bsmtareas(holder[0]);

                 zoneareas[nzones - 1] = targz[0];
                 zoneextsurfarea[nzones - 1] = 0;
                 zonevolumes[nzones - 1] = holder[0].bheight * zoneareas[nzones - 1];
             }

             if (input.returnplenum == true)
             {
                 for (int x = 0; x < exiterinsertion; x++)
                 {
                     nzones++;
                     if ((input.floors[x].plenumflag1 == true) || (input.floors[x].plenumflag2 == true))
                     {
                         zonenames[nzones - 1] = input.floors[x].plenum.zonename;
                     }

                     double[] targz = new double[2];

                     EnergyPlusLibrary.computeareas jh = new EnergyPlusLibrary.computeareas();

                     targz = jh.bsmtareas(holder[x]);
                     zoneareas[nzones - 1] = targz[0];
                     zoneextsurfarea[nzones - 1] = targz[1];
                     zonevolumes[nzones - 1] = holder[x].pheight * zoneareas[nzones - 1];
                 }
             }



            return forward;

        }



        /// <summary>
        /// Shows the zone import form for the given file, seeded with the current zone count and
        /// zones. The returned zone array and count replace the caller's, and the form's forward
        /// flag drives sequence2 and sequence2b.
        /// </summary>
        private bool call158(ref int nzones, ref EnergyPlusLibrary.EPZone[] zones, string infile)
        {

            Form158 h = new Form158();

            h.SetData(si, nzones, zones, infile);

            h.ShowDialog();

            zones = h.GetData();

            nzones = h.GetData2();

            bool forward = h.forward;

            return forward;

        }





    }
}
