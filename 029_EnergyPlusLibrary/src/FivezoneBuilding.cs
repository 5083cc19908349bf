/*
 * Builds a rectangular building model with five zones per floor and writes it out as text. The
 * caller sets nstories, basementtrue, returnplenum and the top-window arrays, and fills fp with
 * initialize1floor, then initialize2floor, then initialize3floor; each of these derives its entry
 * from the one before. setupfivezonebuilding then creates the floors and pairs neighbouring
 * surfaces by name, and setupfivezonevertices stacks each floor at its height. The shading and
 * construction methods attach names to surfaces and windows, and writeoutfzb prints the result. At
 * most three floor objects are modeled; taller buildings pass the count of middle stories to
 * floors[1].
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace EnergyPlusLibrary {
    /// <summary>
    /// Holds the per-floor parameters, up to three floor objects and the per-zone top-window
    /// settings. All of these are public fields, so callers read and set them directly between the
    /// setup calls.
    /// </summary>
    public class fivezonebuilding {
        /// <summary>
        /// Writes floors 0, 1 and 2 in that order, each gated by nstories. An nstories of 0 or less
        /// prints only the header, and any value above 3 still prints just three floors. Within a
        /// floor, each of the five zones is followed by its surfaces, each surface by its windows,
        /// and each window by its shading control when one is set; plenum and basement zones come
        /// after the five zones. Every floor it reaches must already have been created by
        /// setupfivezonebuilding, because the floors entries are null until then.
        /// </summary>
        public void writeoutfzb (StreamWriter sw, double version) {
            // The header line is written first and unconditionally, so it appears even when no
            // floor follows.
            sw.WriteLine ("!#FiveZoneRectangular");
            if (nstories >= 1) {
                // The zone count is fixed at five here, so the zones array of every written floor
                // must hold at least five entries.
                const int nfloorzones = 5;
                for (int I = 0; I < nfloorzones; I++) {
                    floors[0].zones[I].writeout (sw, version);
                    sw.WriteLine ();

                    // nsurfaces bounds the surface loop, so only surfaces below that count are
                    // written, each followed by a blank line.
                    for (int j = 0; j < floors[0].zones[I].nsurfaces; j++) {
                        floors[0].zones[I].surfaces[j].writeout (sw);
                        sw.WriteLine ();
                        // The window index b also indexes shadingcontrols, so that array needs a
                        // slot for every window index below nwindows, even for windows without a
                        // control.
                        for (int b = 0; b < floors[0].zones[I].surfaces[j].nwindows; b++) {
                            floors[0].zones[I].surfaces[j].windows[b].writeout (sw);
                            sw.WriteLine ();
                            // Null slots and slots whose shadingtype is NoShadingControl produce
                            // no output. The null test comes first, so the shadingtype read never
                            // touches a null slot.
                            if (floors[0].zones[I].surfaces[j].shadingcontrols[b] != null && floors[0].zones[I].surfaces[j].shadingcontrols[b].shadingtype != shadingtype.NoShadingControl) {
                                floors[0].zones[I].surfaces[j].shadingcontrols[b].writeout (sw);
                                sw.WriteLine ();
                            }
                        }
                    }
                }
                // Only floors[0] is checked for a basement, which matches setupfivezonebuilding:
                // it passes true for the basement only on floors[0]. Basement surfaces are written
                // without any window or shading loop.
                if (floors[0].basementflag == true) {
                    floors[0].bsmt.writeout (sw, version);
                    for (int j = 0; j < floors[0].bsmt.nsurfaces; j++) {
                        floors[0].bsmt.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
                // The plenum and plenum10 zones are checked independently, and the flags are
                // decided inside setparameters, not here. In setupfivezonebuilding a floor given
                // plenum code 1 later uses its plenum member, and a floor given code 2 gets
                // plenum10 vertices.
                if (floors[0].plenumflag == true) {
                    floors[0].plenum.writeout (sw, version);
                    sw.WriteLine ();
                    for (int j = 0; j < floors[0].plenum.nsurfaces; j++) {
                        floors[0].plenum.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
                // The plenum10 zone is the one that setupfivezonevertices fills through
                // setupplen10umvertices. Its surfaces are written after the zone block, just as
                // for plenum.
                if (floors[0].plenum10flag == true) {
                    floors[0].plenum10.writeout (sw, version);
                    sw.WriteLine ();
                    for (int j = 0; j < floors[0].plenum10.nsurfaces; j++) {
                        floors[0].plenum10.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
            }
            // The second floor follows the same sequence as floors[0], except that there is no
            // basement check, because only floors[0] is ever built with one.
            if (nstories >= 2) {
                const int nfloorzones = 5;
                for (int I = 0; I < nfloorzones; I++) {
                    floors[1].zones[I].writeout (sw, version);
                    sw.WriteLine ();

                    for (int j = 0; j < floors[1].zones[I].nsurfaces; j++) {
                        floors[1].zones[I].surfaces[j].writeout (sw);
                        sw.WriteLine ();
                        for (int b = 0; b < floors[1].zones[I].surfaces[j].nwindows; b++) {
                            floors[1].zones[I].surfaces[j].windows[b].writeout (sw);
                            sw.WriteLine ();
                            if (floors[1].zones[I].surfaces[j].shadingcontrols[b] != null && floors[1].zones[I].surfaces[j].shadingcontrols[b].shadingtype != shadingtype.NoShadingControl) {
                                floors[1].zones[I].surfaces[j].shadingcontrols[b].writeout (sw);
                                sw.WriteLine ();
                            }
                        }
                    }
                }
                if (floors[1].plenumflag == true) {
                    floors[1].plenum.writeout (sw, version);
                    sw.WriteLine ();
                    for (int j = 0; j < floors[1].plenum.nsurfaces; j++) {
                        floors[1].plenum.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
                if (floors[1].plenum10flag == true) {
                    floors[1].plenum10.writeout (sw, version);
                    sw.WriteLine ();
                    for (int j = 0; j < floors[1].plenum10.nsurfaces; j++) {
                        floors[1].plenum10.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
            }
            // The third floor is also the top floor whenever nstories exceeds 3. The stories
            // between bottom and top get no blocks of their own here.
            if (nstories >= 3) {
                const int nfloorzones = 5;
                for (int I = 0; I < nfloorzones; I++) {
                    floors[2].zones[I].writeout (sw, version);
                    sw.WriteLine ();

                    for (int j = 0; j < floors[2].zones[I].nsurfaces; j++) {
                        floors[2].zones[I].surfaces[j].writeout (sw);
                        sw.WriteLine ();
                        for (int b = 0; b < floors[2].zones[I].surfaces[j].nwindows; b++) {
                            floors[2].zones[I].surfaces[j].windows[b].writeout (sw);
                            sw.WriteLine ();
                            if (floors[2].zones[I].surfaces[j].shadingcontrols[b] != null && floors[2].zones[I].surfaces[j].shadingcontrols[b].shadingtype != shadingtype.NoShadingControl) {
                                floors[2].zones[I].surfaces[j].shadingcontrols[b].writeout (sw);
                                sw.WriteLine ();
                            }
                        }
                    }
                }
                if (floors[2].plenumflag == true) {
                    floors[2].plenum.writeout (sw, version);
                    sw.WriteLine ();
                    for (int j = 0; j < floors[2].plenum.nsurfaces; j++) {
                        floors[2].plenum.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
                if (floors[2].plenum10flag == true) {
                    floors[2].plenum10.writeout (sw, version);
                    sw.WriteLine ();
                    for (int j = 0; j < floors[2].plenum10.nsurfaces; j++) {
                        floors[2].plenum10.surfaces[j].writeout (sw);
                        sw.WriteLine ();
                    }
                }
            }
        }
        /// <summary>
        /// The story count is set by the caller. The values 1, 2 and 3 build that many floors. Any
        /// larger value builds three floor objects (bottom, middle and top). A value of 0 or less
        /// builds none and leaves floors null.
        /// </summary>
        public int nstories;

        /// <summary>
        /// basementtrue and returnplenum together choose one of four branches in both
        /// setupfivezonebuilding and setupfivezonevertices. The two methods should therefore see
        /// the same pair, or the vertex calls will come from a different layout than the one the
        /// floors were built for.
        /// </summary>
        public bool basementtrue;
        public bool returnplenum;

        /// <summary>
        /// There is room for three floor objects only. The entries stay null until
        /// setupfivezonebuilding assigns them, and each call to it creates new objects, replacing
        /// the earlier ones along with whatever was set on them.
        /// </summary>
        public fivezonefloorwithplenum[] floors = new fivezonefloorwithplenum[3];
        /// <summary>
        /// Geometry parameters per modeled floor, indexed like floors. fp[0] is filled by
        /// initialize1floor, and fp[1] and fp[2] come from the next two initializers.
        /// </summary>
        public floorparms[] fp = new floorparms[3];
        /// <summary>
        /// Top-window settings per zone, indexed 0 to 4 by zone number. All four arrays are passed
        /// whole to setuptopwindows on the top floor.
        /// </summary>
        public double[] toplength = new double[5];
        public double[] topwidth = new double[5];
        /// <summary>
        /// toprows[j] * topcolumns[j] is the top-window count that setupfivezoneconstructions walks
        /// for zone j. For example, 2 rows and 3 columns give 6 window slots that must exist on
        /// surfaces[4] of that zone.
        /// </summary>
        public int[] toprows = new int[5];
        public int[] topcolumns = new int[5];

        /// <summary>
        /// Fills fp[0] with fixed defaults and derives the window counts from the footprint. It
        /// must run before initialize2floor, which reads fp[0], and before any setup method, since
        /// those read fp[0] without null checks.
        /// </summary>
        public void initialize1floor () {
            // A new floorparms replaces any earlier fp[0], so values the caller sets before this
            // call are lost. Overrides belong after it.
            fp[0] = new floorparms ();
            fp[0].length = 100;
            fp[0].width = 100;
            fp[0].height = 4.2672;
            fp[0].ext = 3.6576000000000004;
            fp[0].pheight = .9144000000000001;
            fp[0].bheight = 3.6576000000000004;
            // Indices 0 to 3 match the four windown entries below, so every entry gets a window
            // height of 1 and a width of 0.5.
            for (int k = 0; k < 4; k++) {
                fp[0].windowheight[k] = 1;
                fp[0].windowwidth[k] = .5;
            }

            // Entries 0 and 1 take their count from length, and entries 2 and 3 from width, at one
            // window per 10 units, so 100 / 10 gives 10. Convert.ToInt32 rounds to the nearest
            // integer with halves going to even, so a length of 105 gives 10 and a length of 115
            // gives 12.
            fp[0].windown[0] = Convert.ToInt32 (fp[0].length / 10);
            fp[0].windown[1] = Convert.ToInt32 (fp[0].length / 10);

            fp[0].windown[2] = Convert.ToInt32 (fp[0].width / 10);
            fp[0].windown[3] = Convert.ToInt32 (fp[0].width / 10);
        }

        /// <summary>
        /// Builds fp[1] from fp[0] through equatefloorparms, but only when nstories is at least 2,
        /// so nstories must be assigned before this call. With fewer stories fp[1] stays null, and
        /// nothing in this class reads fp[1] in that case.
        /// </summary>
        public void initialize2floor () {
            if (nstories >= 2) {
                Equateclass Gc = new Equateclass ();
                // The result is stored as fp[1]. initialize3floor later derives fp[2] from it, so
                // this call has to come first.
                fp[1] = Gc.equatefloorparms (fp[0]);
            }
        }
        /// <summary>
        /// Works like initialize2floor one level up: fp[2] comes from fp[1], and only when nstories
        /// is 3 or more. That condition also covers every nstories above 3, where the setup methods
        /// read fp[1] for the middle floor and fp[2] for the top.
        /// </summary>
        public void initialize3floor () {
            if (nstories >= 3) {
                Equateclass Gc = new Equateclass ();
                fp[2] = Gc.equatefloorparms (fp[1]);
            }
        }
        /// <summary>
        /// Creates the floor objects, sizes them from fp, names their surfaces and hands each side
        /// of a shared boundary the names of the surfaces opposite it. The story count picks how
        /// many floors to build, and the basement/plenum pair picks one of four layouts. Within
        /// each layout the steps go setparameters, then setupnomenclature, then name collection,
        /// then the define calls. This order matters because surfacename is read only after the
        /// floor's nomenclature has run.
        /// </summary>
        public void setupfivezonebuilding () {
            if (nstories == 1) {
                // With a single story, floors[0] is both bottom and top, so in the plenum layouts
                // it gets code 2, like every top floor.
                floors[0] = new fivezonefloorwithplenum ();
                if (basementtrue == true && returnplenum == true) {
                    // setparameters takes length, width, height, ext, a plenum code, plenum
                    // height, a basement flag and basement height. Up to three stories, the top
                    // floor with a plenum gets code 2 and the lower plenum floors get code 1.
                    // Layouts without a plenum pass code 0 with a plenum height of 0.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        2,
                        fp[0].pheight,
                        true,
                        fp[0].bheight);

                    // Surface names must exist before the loops below read surfacename, so
                    // nomenclature runs right after setparameters.
                    floors[0].setupnomenclature ("Level_1");

                    string[] aboveattics = new string[5];
                    string[] belowbasement = new string[5];

                    // Basement surfaces 4 to 8 are the five matched to the five zones, with
                    // basement surface i+4 paired with zone i; for example, zone 2 pairs with
                    // basement surface 6. setupfivezoneconstructions treats this same range of 4
                    // to 8 as one group.
                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    // surfaces[5] of each zone is the face matched to the basement here, and
                    // between stories it is matched to surfaces[4] of the zone below.
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }
                    // definebelow receives the basement's names and defineabovebasement receives
                    // the zones' names, so each side is handed the names of the surfaces opposite
                    // it. Both arrays stay in zone order 0 to 4.
                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);
                } else if (basementtrue == true && returnplenum == false) {
                    // This layout has a basement but no plenum, so the plenum code and height are
                    // both 0. It ends with aboveroof, like every layout without a return plenum.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        true,
                        fp[0].bheight);

                    floors[0].setupnomenclature ("Level_1");

                    string[] aboveattics = new string[5];
                    string[] belowbasement = new string[5];

                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }
                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);
                    // Every layout without a return plenum ends by calling aboveroof on the top
                    // floor. Plenum layouts skip it, and their top floor instead gets code 2 and
                    // plenum10 vertices at its top height.
                    floors[0].aboveroof ();
                } else if (returnplenum == true && basementtrue == false) {
                    // This layout has a plenum but no basement, and the single floor gets code 2.
                    // No define calls are made, because there is neither a basement nor another
                    // floor to pair with.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        2,
                        fp[0].pheight,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");
                } else {
                    // This layout has neither a basement nor a plenum, and aboveroof is its only
                    // linking call.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");

                    floors[0].aboveroof ();
                }
            }
            // For two stories both floor objects are created new, and floors[2] is not touched.
            if (nstories == 2) {
                floors[0] = new fivezonefloorwithplenum ();
                floors[1] = new fivezonefloorwithplenum ();
                if (basementtrue == true && returnplenum == true) {
                    // floors[0] gets code 1 and the basement, while floors[1] gets code 2 and
                    // never a basement.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        1,
                        fp[0].pheight,
                        true,
                        fp[0].bheight);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        2,
                        fp[1].pheight,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");

                    string[] belowbasement = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }

                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);

                    floors[1].setupnomenclature ("Level_2");

                    // The lower floor's plenum faces the upper floor, so plenum surfaces 4 to 8
                    // pair with surfaces[5] of zones 0 to 4 on floors[1].
                    string[] belowattics = new string[5];
                    string[] aboveplenum = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveplenum[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowattics[i] = floors[0].plenum.surfaces[i + 4].surfacename;
                    }

                    // defineaboveplenum is called on floors[0] because the plenum belongs to that
                    // floor, while definebelow goes to floors[1]. Both arrays were collected only
                    // after floors[1].setupnomenclature had run.
                    floors[0].defineaboveplenum (aboveplenum);
                    floors[1].definebelow (belowattics);
                } else if (basementtrue == true && returnplenum == false) {
                    // With a basement but no plenum the zones meet directly: surfaces[4] of each
                    // zone on floors[0] pairs with surfaces[5] of the same zone on floors[1].
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        true,
                        fp[0].bheight);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");

                    string[] belowbasement = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }

                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);

                    floors[1].setupnomenclature ("Level_2");

                    string[] belowattics = new string[5];
                    string[] aboveattics2 = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics2[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    // surfaces[4] of each lower zone is the face matched to the upper zone's
                    // surfaces[5]. It is also the surface that receives top-window constructions
                    // in setupfivezoneconstructions.
                    for (int i = 0; i < 5; i++) {
                        belowattics[i] = floors[0].zones[i].surfaces[4].surfacename;
                    }

                    // defineabove goes on the lower floor and definebelow on the upper one, and
                    // then aboveroof closes the top because there is no plenum.
                    floors[0].defineabove (aboveattics2);
                    floors[1].definebelow (belowattics);
                    floors[1].aboveroof ();
                } else if (returnplenum == true && basementtrue == false) {
                    // With a plenum but no basement, the pairing is the same as in the
                    // basement-and-plenum layout, without the basement steps.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        1,
                        fp[0].pheight,
                        false,
                        0);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        2,
                        fp[1].pheight,
                        false,
                        0);

                    // Both floors are named before any surfacename is read. The rule every layout
                    // keeps is that a floor's names are read only after its own setupnomenclature
                    // call.
                    floors[0].setupnomenclature ("Level_1");

                    floors[1].setupnomenclature ("Level_2");

                    string[] belowplenum = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowplenum[i] = floors[0].plenum.surfaces[i + 4].surfacename;
                    }

                    floors[0].defineaboveplenum (aboveattics);
                    floors[1].definebelow (belowplenum);
                } else {
                    // With no basement and no plenum, the two floors pair through surfaces[4]
                    // below and surfaces[5] above, and then aboveroof is called on floors[1].
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");

                    floors[1].setupnomenclature ("Level_2");

                    string[] belowfloor = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowfloor[i] = floors[0].zones[i].surfaces[4].surfacename;
                    }

                    floors[0].defineabove (aboveattics);
                    floors[1].definebelow (belowfloor);

                    floors[1].aboveroof ();
                }
            }
            // For three stories, the two-story pairings are repeated between floors[1] and
            // floors[2].
            if (nstories == 3) {
                floors[0] = new fivezonefloorwithplenum ();
                floors[1] = new fivezonefloorwithplenum ();
                floors[2] = new fivezonefloorwithplenum ();
                if (basementtrue == true && returnplenum == true) {
                    // With a basement and a plenum, the codes are 1, 1, 2 from bottom to top.
                    // setupfivezonevertices matches them with setupplenumvertices on floors 0 and
                    // 1 and setupplen10umvertices on floor 2.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        1,
                        fp[0].pheight,
                        true,
                        fp[0].bheight);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        1,
                        fp[1].pheight,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        2,
                        fp[2].pheight,
                        false,
                        0);

                    // All three floors are named up front in this layout, so every later
                    // surfacename read follows its floor's nomenclature.
                    string[] belowbasement = new string[5];
                    string[] aboveattics = new string[5];
                    floors[0].setupnomenclature ("Level_1");
                    floors[1].setupnomenclature ("Level_2");
                    floors[2].setupnomenclature ("Level_3");
                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }

                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);

                    string[] belowattics = new string[5];
                    string[] aboveplenum = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveplenum[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowattics[i] = floors[0].plenum.surfaces[i + 4].surfacename;
                    }

                    floors[0].defineaboveplenum (aboveplenum);

                    floors[1].definebelow (belowattics);
                    // The second link uses floors[1]'s plenum, which is the plenum member because
                    // floors[1] has code 1, facing surfaces[5] of floors[2]'s zones.
                    string[] plenumbelow = new string[5];
                    string[] zoneabove = new string[5];
                    for (int i = 0; i < 5; i++) {
                        zoneabove[i] = floors[2].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        plenumbelow[i] = floors[1].plenum.surfaces[i + 4].surfacename;
                    }

                    floors[1].defineaboveplenum (zoneabove);

                    floors[2].definebelow (plenumbelow);
                } else if (basementtrue == true && returnplenum == false) {
                    // With a basement but no plenum, each pair of neighbouring floors is joined
                    // through surfaces[4] below and surfaces[5] above, and aboveroof finishes on
                    // floors[2].
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        true,
                        fp[0].bheight);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");

                    string[] belowbasement = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }

                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);

                    floors[1].setupnomenclature ("Level_2");

                    string[] belowzone = new string[5];
                    string[] aboveattics2 = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics2[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowzone[i] = floors[0].zones[i].surfaces[4].surfacename;
                    }

                    floors[0].defineabove (aboveattics2);
                    floors[1].definebelow (belowzone);

                    // floors[2] is named only here, after the first pair is linked and before its
                    // names are read for the second pair.
                    floors[2].setupnomenclature ("Level_3");

                    string[] belowattics = new string[5];
                    string[] aboveattics3 = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics3[i] = floors[2].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowattics[i] = floors[1].zones[i].surfaces[4].surfacename;
                    }

                    floors[1].defineabove (aboveattics3);
                    floors[2].definebelow (belowattics);
                    floors[2].aboveroof ();
                } else if (returnplenum == true && basementtrue == false) {
                    // With a plenum but no basement, the codes are 1, 1, 2, and floors[0] and
                    // floors[1] each link their own plenum to the zones of the floor above.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        1,
                        fp[0].pheight,
                        false,
                        0);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        1,
                        fp[1].pheight,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        2,
                        fp[2].pheight,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_1");

                    floors[1].setupnomenclature ("Level_2");

                    floors[2].setupnomenclature ("Level_3");

                    string[] belowplenum = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowplenum[i] = floors[0].plenum.surfaces[i + 4].surfacename;
                    }

                    floors[0].defineaboveplenum (aboveattics);

                    floors[1].definebelow (belowplenum);

                    string[] belowplenum2 = new string[5];
                    string[] aboveattics2 = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics2[i] = floors[2].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowplenum2[i] = floors[1].plenum.surfaces[i + 4].surfacename;
                    }

                    floors[1].defineaboveplenum (aboveattics2);

                    floors[2].definebelow (belowplenum2);
                } else {
                    // With no basement and no plenum, there are two direct floor-to-floor links
                    // and then aboveroof on the top floor.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        0,
                        0,
                        false,
                        0);
                    floors[0].setupnomenclature ("Level_1");
                    floors[1].setupnomenclature ("Level_2");
                    floors[2].setupnomenclature ("Level_3");

                    string[] belowfloor1 = new string[5];
                    string[] aboveattics1 = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics1[i] = floors[1].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowfloor1[i] = floors[0].zones[i].surfaces[4].surfacename;
                    }

                    floors[0].defineabove (aboveattics1);
                    floors[1].definebelow (belowfloor1);

                    string[] belowfloor2 = new string[5];
                    string[] aboveattics2 = new string[5];

                    for (int i = 0; i < 5; i++) {
                        aboveattics2[i] = floors[2].zones[i].surfaces[5].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        belowfloor2[i] = floors[1].zones[i].surfaces[4].surfacename;
                    }
                    floors[1].defineabove (aboveattics2);
                    floors[2].definebelow (belowfloor2);
                    floors[2].aboveroof ();
                }
            }
            // Above three stories only three floor objects are built, named Level_Bottom,
            // Level_Middle and Level_Top. Floor-to-floor links go through the abstract calls,
            // which take no surface names, and floors[1] is given the value nstories - 2.
            if (nstories > 3) {
                floors[0] = new fivezonefloorwithplenum ();
                floors[1] = new fivezonefloorwithplenum ();
                floors[2] = new fivezonefloorwithplenum ();
                if (basementtrue == true && returnplenum == true) {
                    // Every floor gets code 2 here, unlike in the three-story layouts.
                    // setupfivezonevertices matches this with setupplen10umvertices on all three
                    // floors.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        2,
                        fp[0].pheight,
                        true,
                        fp[0].bheight);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        2,
                        fp[1].pheight,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        2,
                        fp[2].pheight,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_Bottom");

                    floors[1].setupnomenclature ("Level_Middle");

                    floors[2].setupnomenclature ("Level_Top");

                    string[] belowbasement = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }

                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);
                    // Only the basement is linked by surface names. The links between floors use
                    // the abstract calls with the plenum form on both boundaries.
                    floors[0].aboveabstractplenum ();
                    floors[1].belowabstract ();
                    floors[1].aboveabstractplenum ();
                    floors[2].belowabstract ();
                    // nstories - 2 counts the stories between bottom and top: 3 for a 5-story
                    // building and 2 for a 4-story one.
                    floors[1].midfloormultiply (nstories - 2);
                } else if (basementtrue == true && returnplenum == false) {
                    // With a basement but no plenum, naming and the abstract links interleave, but
                    // each floor is named before any link call is made on it.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        true,
                        fp[0].bheight);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_Bottom");

                    string[] belowbasement = new string[5];
                    string[] aboveattics = new string[5];

                    for (int i = 0; i < 5; i++) {
                        belowbasement[i] = floors[0].bsmt.surfaces[i + 4].surfacename;
                    }
                    for (int i = 0; i < 5; i++) {
                        aboveattics[i] = floors[0].zones[i].surfaces[5].surfacename;
                    }
                    floors[0].definebelow (belowbasement);
                    floors[0].defineabovebasement (aboveattics);

                    floors[1].setupnomenclature ("Level_Middle");
                    floors[0].aboveabstractnoplenum ();

                    floors[1].belowabstract ();

                    floors[2].setupnomenclature ("Level_Top");
                    floors[1].aboveabstractnoplenum ();

                    floors[2].belowabstract ();
                    floors[1].midfloormultiply (nstories - 2);
                    floors[2].aboveroof ();
                } else if (returnplenum == true && basementtrue == false) {
                    // With a plenum but no basement, all three floors get code 2 and the plenum
                    // form of the abstract links.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        2,
                        fp[0].pheight,
                        false,
                        0);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        2,
                        fp[1].pheight,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        2,
                        fp[2].pheight,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_Bottom");

                    floors[1].setupnomenclature ("Level_Middle");

                    floors[2].setupnomenclature ("Level_Top");

                    floors[0].aboveabstractplenum ();

                    floors[1].belowabstract ();
                    floors[1].aboveabstractplenum ();

                    floors[2].belowabstract ();
                    floors[1].midfloormultiply (nstories - 2);
                } else {
                    // With neither a basement nor a plenum, the no-plenum abstract links come
                    // first, then the middle-story count, then aboveroof on the top floor.
                    floors[0].setparameters (fp[0].length,
                        fp[0].width,
                        fp[0].height,
                        fp[0].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[1].setparameters (fp[1].length,
                        fp[1].width,
                        fp[1].height,
                        fp[1].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[2].setparameters (fp[2].length,
                        fp[2].width,
                        fp[2].height,
                        fp[2].ext,
                        0,
                        0,
                        false,
                        0);

                    floors[0].setupnomenclature ("Level_Bottom");

                    floors[1].setupnomenclature ("Level_Middle");

                    floors[2].setupnomenclature ("Level_Top");

                    floors[0].aboveabstractnoplenum ();

                    floors[1].belowabstract ();
                    floors[1].aboveabstractnoplenum ();

                    floors[2].belowabstract ();
                    floors[1].midfloormultiply (nstories - 2);
                    floors[2].aboveroof ();
                }
            }
        }

        /// <summary>
        /// Puts a new shading-control object in the slot of each window on surfaces[3] of zones 0
        /// to 3, on floors[0] only. Other floors and zone 4 are left as they are. The windows must
        /// already exist, because nwindows bounds the loop, and setupfivezoneshadings may replace
        /// these objects later.
        /// </summary>
        public void initializefivezoneshadings () {
            if (nstories >= 1) {
                // Zone 4 is skipped because, in this class, windows and shading are handled only
                // on surfaces[3] of zones 0 to 3.
                for (int j = 0; j < 4; j++) {
                    for (int i = 0; i < floors[0].zones[j].surfaces[3].nwindows; i++) {
                        floors[0].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol ();
                    }
                }
            }
        }
        /// <summary>
        /// Gives each window on surfaces[3] of zones 0 to 3 a control built from the input, on up
        /// to three floors. Input controls are read by floor and zone, at index 4 × floor + zone:
        /// floors[1] zone 2 uses entry 6, and floors[2] zone 3 uses entry 11.
        /// fzscin.shadingcontrols therefore needs 12 entries when three or more stories are set. A
        /// null or NoShadingControl input leaves that zone's window slots unchanged.
        /// </summary>
        public void setupfivezoneshadings (fivezoneshadingcontrols fzscin) {
            Equateclass Gc = new Equateclass ();
            if (nstories >= 1) {
                for (int j = 0; j < 4; j++) {
                    for (int i = 0; i < floors[0].zones[j].surfaces[3].nwindows; i++) {
                        // The input entry depends only on the zone, so a zone either gets controls
                        // on all of its windows or on none.
                        if (fzscin.shadingcontrols[j] != null && fzscin.shadingcontrols[j].shadingtype != shadingtype.NoShadingControl) {
                            floors[0].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol ();
                            // equatewindowshadingcontrol is called once per window, and its result
                            // is stored in that window's slot before being renamed below.
                            floors[0].zones[j].surfaces[3].shadingcontrols[i] = Gc.equatewindowshadingcontrol (fzscin.shadingcontrols[j]);

                            // Each control is named after its window, so a window named W1 gives
                            // W1 Shading Control.
                            var shadingcontrolname = new StringBuilder ();

                            shadingcontrolname.Append (floors[0].zones[j].surfaces[3].windows[i].name);
                            shadingcontrolname.Append (" ");
                            shadingcontrolname.Append ("Shading Control");

                            floors[0].zones[j].surfaces[3].shadingcontrols[i].name = shadingcontrolname.ToString ();

                            // The window refers to its control only through this string, so the
                            // window's shadingcontrol value and the control's name must stay
                            // equal.
                            floors[0].zones[j].surfaces[3].windows[i].shadingcontrol = floors[0].zones[j].surfaces[3].shadingcontrols[i].name;
                        }
                    }
                }
            }
            // The second floor reads input entries 4 to 7.
            if (nstories >= 2) {
                for (int j = 0; j < 4; j++) {
                    for (int i = 0; i < floors[1].zones[j].surfaces[3].nwindows; i++) {
                        if (fzscin.shadingcontrols[j + 4] != null && fzscin.shadingcontrols[j + 4].shadingtype != shadingtype.NoShadingControl) {
                            floors[1].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol ();
                            floors[1].zones[j].surfaces[3].shadingcontrols[i] = Gc.equatewindowshadingcontrol (fzscin.shadingcontrols[j + 4]);

                            var shadingcontrolname = new StringBuilder ();

                            shadingcontrolname.Append (floors[1].zones[j].surfaces[3].windows[i].name);
                            shadingcontrolname.Append (" ");
                            shadingcontrolname.Append ("Shading Control");

                            floors[1].zones[j].surfaces[3].shadingcontrols[i].name = shadingcontrolname.ToString ();

                            floors[1].zones[j].surfaces[3].windows[i].shadingcontrol = floors[1].zones[j].surfaces[3].shadingcontrols[i].name;
                        }
                    }
                }
            }
            // The third floor reads entries 8 to 11. When nstories is above 3, this is floors[2],
            // the top floor.
            if (nstories >= 3) {
                for (int j = 0; j < 4; j++) {
                    for (int i = 0; i < floors[2].zones[j].surfaces[3].nwindows; i++) {
                        if (fzscin.shadingcontrols[j + 8] != null && fzscin.shadingcontrols[j + 8].shadingtype != shadingtype.NoShadingControl) {
                            floors[2].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol ();
                            floors[2].zones[j].surfaces[3].shadingcontrols[i] = Gc.equatewindowshadingcontrol (fzscin.shadingcontrols[j + 8]);

                            var shadingcontrolname = new StringBuilder ();

                            shadingcontrolname.Append (floors[2].zones[j].surfaces[3].windows[i].name);
                            shadingcontrolname.Append (" ");
                            shadingcontrolname.Append ("Shading Control");

                            floors[2].zones[j].surfaces[3].shadingcontrols[i].name = shadingcontrolname.ToString ();

                            floors[2].zones[j].surfaces[3].windows[i].shadingcontrol = floors[2].zones[j].surfaces[3].shadingcontrols[i].name;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Assigns construction names from the two input sets to the zone surfaces, plenum and
        /// basement surfaces, and windows on up to three floors. Each floor reads its own arrays
        /// (Floor1 to Floor3, Plenum1 to Plenum3). Basement names go only to floors[0], and one
        /// topwindows array is shared by all floors. It must follow the vertex setup, since the
        /// window loops are bounded by nwindows and the top-window loop indexes windows directly.
        /// </summary>
        public void setupfivezoneconstructions (fivezoneconstructiontypes constructionnames, fivezonewindowconstructions windownames) {
            if (nstories >= 1) {
                // Construction slot 0 covers surfaces 0 to 2 of zones 0 to 3 and surfaces 0 to 3
                // of zone 4.
                for (int i = 0; i < 4; i++) {
                    for (int j = 0; j < 3; j++) {
                        floors[0].zones[i].surfaces[j].constructionname = constructionnames.Floor1constructions[0];
                    }
                }
                for (int i = 0; i < 4; i++) {
                    floors[0].zones[4].surfaces[i].constructionname = constructionnames.Floor1constructions[0];
                }
                // Slot 1 goes to surfaces[3] of zones 0 to 3, the surfaces that carry windows. It
                // overwrites nothing set above, because the first loop stops at surface 2.
                for (int j = 0; j < 4; j++) {
                    floors[0].zones[j].surfaces[3].constructionname = constructionnames.Floor1constructions[1];
                }
                // Slots 2 and 3 go to surfaces[4] and surfaces[5] of all five zones, the faces
                // paired between floors in setupfivezonebuilding.
                for (int i = 0; i < 5; i++) {
                    floors[0].zones[i].surfaces[4].constructionname = constructionnames.Floor1constructions[2];
                }
                for (int i = 0; i < 5; i++) {
                    floors[0].zones[i].surfaces[5].constructionname = constructionnames.Floor1constructions[3];
                }

                // The basement groups follow the linking ranges: surfaces 0 to 3 get slot 0,
                // surfaces 4 to 8 (the faces paired with the zones) get slot 1, and surface 9 gets
                // slot 2. bsmt must therefore have at least 10 surfaces.
                if (floors[0].basementflag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[0].bsmt.surfaces[i].constructionname = constructionnames.Bsmtconstructions[0];
                    }
                    for (int i = 4; i < 9; i++) {
                        floors[0].bsmt.surfaces[i].constructionname = constructionnames.Bsmtconstructions[1];
                    }
                    floors[0].bsmt.surfaces[9].constructionname = constructionnames.Bsmtconstructions[2];
                }
                // plenum10 is indexed through surface 9, in the groups 0 to 3, 4 alone, and 5 to
                // 9. plenum is indexed through surface 13, in the groups 0 to 3, 4 to 8 (paired
                // with the floor above) and 9 to 13. Both read the same three Plenum1 slots.
                if (floors[0].plenum10flag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[0].plenum10.surfaces[i].constructionname = constructionnames.Plenum1constructions[0];
                    }
                    floors[0].plenum10.surfaces[4].constructionname = constructionnames.Plenum1constructions[1];
                    for (int i = 5; i < 10; i++) {
                        floors[0].plenum10.surfaces[i].constructionname = constructionnames.Plenum1constructions[2];
                    }
                }
                if (floors[0].plenumflag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[0].plenum.surfaces[i].constructionname = constructionnames.Plenum1constructions[0];
                    }
                    for (int i = 4; i < 9; i++) {
                        floors[0].plenum.surfaces[i].constructionname = constructionnames.Plenum1constructions[1];
                    }
                    for (int i = 9; i < 14; i++) {
                        floors[0].plenum.surfaces[i].constructionname = constructionnames.Plenum1constructions[2];
                    }
                }
                // Each of zones 0 to 3 has its own window-construction slot: windows on zone k's
                // surfaces[3] get Floor1windows[k].
                for (int i = 0; i < floors[0].zones[0].surfaces[3].nwindows; i++) {
                    floors[0].zones[0].surfaces[3].windows[i].constructionname = windownames.Floor1windows[0];
                }
                for (int i = 0; i < floors[0].zones[1].surfaces[3].nwindows; i++) {
                    floors[0].zones[1].surfaces[3].windows[i].constructionname = windownames.Floor1windows[1];
                }
                for (int i = 0; i < floors[0].zones[2].surfaces[3].nwindows; i++) {
                    floors[0].zones[2].surfaces[3].windows[i].constructionname = windownames.Floor1windows[2];
                }
                for (int i = 0; i < floors[0].zones[3].surfaces[3].nwindows; i++) {
                    floors[0].zones[3].surfaces[3].windows[i].constructionname = windownames.Floor1windows[3];
                }
                // For top windows, zone j is walked over toprows[j] × topcolumns[j] entries. An
                // entry is set only when both the window and topwindows[j] are non-null. The null
                // test still indexes the array, so surfaces[4].windows needs at least that many
                // slots on every floor. This holds even though setupfivezonevertices calls
                // setuptopwindows only on the top floor.
                for (int j = 0; j < 5; j++) {
                    int topwindowtotal = toprows[j] * topcolumns[j];
                    for (int i = 0; i < topwindowtotal; i++) {
                        if (floors[0].zones[j].surfaces[4].windows[i] != null && windownames.topwindows[j] != null) {
                            floors[0].zones[j].surfaces[4].windows[i].constructionname = windownames.topwindows[j];
                        }
                    }
                }
            }
            // The second floor follows the same pattern with Floor2, Plenum2 and Floor2windows,
            // and has no basement step.
            if (nstories >= 2) {
                for (int i = 0; i < 4; i++) {
                    for (int j = 0; j < 3; j++) {
                        floors[1].zones[i].surfaces[j].constructionname = constructionnames.Floor2constructions[0];
                    }
                }
                for (int i = 0; i < 4; i++) {
                    floors[1].zones[4].surfaces[i].constructionname = constructionnames.Floor2constructions[0];
                }
                for (int j = 0; j < 4; j++) {
                    floors[1].zones[j].surfaces[3].constructionname = constructionnames.Floor2constructions[1];
                }
                for (int i = 0; i < 5; i++) {
                    floors[1].zones[i].surfaces[4].constructionname = constructionnames.Floor2constructions[2];
                }
                for (int i = 0; i < 5; i++) {
                    floors[1].zones[i].surfaces[5].constructionname = constructionnames.Floor2constructions[3];
                }
                if (floors[1].plenum10flag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[1].plenum10.surfaces[i].constructionname = constructionnames.Plenum2constructions[0];
                    }
                    floors[1].plenum10.surfaces[4].constructionname = constructionnames.Plenum2constructions[1];
                    for (int i = 5; i < 10; i++) {
                        floors[1].plenum10.surfaces[i].constructionname = constructionnames.Plenum2constructions[2];
                    }
                }
                if (floors[1].plenumflag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[1].plenum.surfaces[i].constructionname = constructionnames.Plenum2constructions[0];
                    }
                    for (int i = 4; i < 9; i++) {
                        floors[1].plenum.surfaces[i].constructionname = constructionnames.Plenum2constructions[1];
                    }
                    for (int i = 9; i < 14; i++) {
                        floors[1].plenum.surfaces[i].constructionname = constructionnames.Plenum2constructions[2];
                    }
                }
                for (int i = 0; i < floors[1].zones[0].surfaces[3].nwindows; i++) {
                    floors[1].zones[0].surfaces[3].windows[i].constructionname = windownames.Floor2windows[0];
                }
                for (int i = 0; i < floors[1].zones[1].surfaces[3].nwindows; i++) {
                    floors[1].zones[1].surfaces[3].windows[i].constructionname = windownames.Floor2windows[1];
                }
                for (int i = 0; i < floors[1].zones[2].surfaces[3].nwindows; i++) {
                    floors[1].zones[2].surfaces[3].windows[i].constructionname = windownames.Floor2windows[2];
                }
                for (int i = 0; i < floors[1].zones[3].surfaces[3].nwindows; i++) {
                    floors[1].zones[3].surfaces[3].windows[i].constructionname = windownames.Floor2windows[3];
                }
                for (int j = 0; j < 5; j++) {
                    int topwindowtotal = toprows[j] * topcolumns[j];
                    for (int i = 0; i < topwindowtotal; i++) {
                        if (floors[1].zones[j].surfaces[4].windows[i] != null && windownames.topwindows[j] != null) {
                            floors[1].zones[j].surfaces[4].windows[i].constructionname = windownames.topwindows[j];
                        }
                    }
                }
            }
            // The third floor, which is the top floor whenever nstories is 3 or more, uses the
            // Floor3 and Plenum3 arrays and the same top-window loop.
            if (nstories >= 3) {
                for (int i = 0; i < 4; i++) {
                    for (int j = 0; j < 3; j++) {
                        floors[2].zones[i].surfaces[j].constructionname = constructionnames.Floor3constructions[0];
                    }
                }
                for (int i = 0; i < 4; i++) {
                    floors[2].zones[4].surfaces[i].constructionname = constructionnames.Floor3constructions[0];
                }
                for (int j = 0; j < 4; j++) {
                    floors[2].zones[j].surfaces[3].constructionname = constructionnames.Floor3constructions[1];
                }
                for (int i = 0; i < 5; i++) {
                    floors[2].zones[i].surfaces[4].constructionname = constructionnames.Floor3constructions[2];
                }
                for (int i = 0; i < 5; i++) {
                    floors[2].zones[i].surfaces[5].constructionname = constructionnames.Floor3constructions[3];
                }

                if (floors[2].plenum10flag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[2].plenum10.surfaces[i].constructionname = constructionnames.Plenum3constructions[0];
                    }
                    floors[2].plenum10.surfaces[4].constructionname = constructionnames.Plenum3constructions[1];
                    for (int i = 5; i < 10; i++) {
                        floors[2].plenum10.surfaces[i].constructionname = constructionnames.Plenum3constructions[2];
                    }
                }
                if (floors[2].plenumflag == true) {
                    for (int i = 0; i < 4; i++) {
                        floors[2].plenum.surfaces[i].constructionname = constructionnames.Plenum3constructions[0];
                    }
                    for (int i = 4; i < 9; i++) {
                        floors[2].plenum.surfaces[i].constructionname = constructionnames.Plenum3constructions[1];
                    }
                    for (int i = 9; i < 14; i++) {
                        floors[2].plenum.surfaces[i].constructionname = constructionnames.Plenum3constructions[2];
                    }
                }
                for (int i = 0; i < floors[2].zones[0].surfaces[3].nwindows; i++) {
                    floors[2].zones[0].surfaces[3].windows[i].constructionname = windownames.Floor3windows[0];
                }
                for (int i = 0; i < floors[2].zones[1].surfaces[3].nwindows; i++) {
                    floors[2].zones[1].surfaces[3].windows[i].constructionname = windownames.Floor3windows[1];
                }
                for (int i = 0; i < floors[2].zones[2].surfaces[3].nwindows; i++) {
                    floors[2].zones[2].surfaces[3].windows[i].constructionname = windownames.Floor3windows[2];
                }
                for (int i = 0; i < floors[2].zones[3].surfaces[3].nwindows; i++) {
                    floors[2].zones[3].surfaces[3].windows[i].constructionname = windownames.Floor3windows[3];
                }

                for (int j = 0; j < 5; j++) {
                    int topwindowtotal = toprows[j] * topcolumns[j];
                    for (int i = 0; i < topwindowtotal; i++) {
                        if (floors[2].zones[j].surfaces[4].windows[i] != null && windownames.topwindows[j] != null) {
                            floors[2].zones[j].surfaces[4].windows[i].constructionname = windownames.topwindows[j];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places each floor's geometry at its height, stacking stories and plenums upward from z =
        /// 0, with the basement below 0. It branches on the same story count and basement/plenum
        /// pair as setupfivezonebuilding and must run after it, since it calls into the floors that
        /// method creates. The argument order here is length, width, ext, height and then base
        /// height, which differs from setparameters. After the zones, windows are placed on every
        /// modeled floor and top windows on the top floor only.
        /// </summary>
        public void setupfivezonevertices () {
            if (nstories == 1) {
                if (basementtrue == true && returnplenum == true) {
                    // The ground floor always starts at base height 0.
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    // Matching code 2, the single floor's plenum uses the plenum10 form and starts
                    // at the floor's top, fp[0].height, which is 4.2672 with the defaults.
                    floors[0].setupplen10umvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    // The basement gets bheight as its height and -bheight as its base, so its top
                    // meets z = 0. With the defaults that is a base of -3.6576.
                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);
                } else if (basementtrue == true && returnplenum == false) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);
                } else if (returnplenum == true && basementtrue == false) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupplen10umvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);
                } else {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);
                }
                // Ground-floor windows start at base 0, using the counts, heights and widths in
                // fp[0]. With the initialize1floor defaults, every windown entry is 10.
                floors[0].setupwindows (fp[0].windown,
                    fp[0].windowheight,
                    fp[0].windowwidth,
                    0);

                // Top windows take the five per-zone arrays and are placed at fp[0].height, the
                // top of the single story.
                floors[0].setuptopwindows (toprows,
                    topcolumns,
                    toplength,
                    topwidth,
                    fp[0].height);
            }
            // For two stories, floors[1]'s base is fp[0].height, plus fp[0].pheight when the first
            // floor carries a plenum.
            if (nstories == 2) {
                if (basementtrue == true && returnplenum == true) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    // The code-1 plenum of the lower floor uses setupplenumvertices and starts at
                    // fp[0].height, on top of floors[0].
                    floors[0].setupplenumvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);

                    // With the defaults, and fp[1] holding the same values, floors[1] starts at
                    // 0.9144 + 4.2672 = 5.1816.
                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].pheight + fp[0].height);

                    // The top plenum starts at h0 + h1 + p0, the top of floors[1]. With the same
                    // values that is 4.2672 + 4.2672 + 0.9144 = 9.4488.
                    floors[1].setupplen10umvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].pheight,
                        fp[0].height + fp[1].height + fp[0].pheight);
                } else if (basementtrue == true && returnplenum == false) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);

                    // Without a plenum, floors[1] sits directly on floors[0], at fp[0].height.
                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].height);
                } else if (returnplenum == true && basementtrue == false) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupplenumvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].pheight + fp[0].height);

                    floors[1].setupplen10umvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].pheight,
                        fp[0].height + fp[1].height + fp[0].pheight);
                } else {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].height);
                }

                floors[0].setupwindows (fp[0].windown,
                    fp[0].windowheight,
                    fp[0].windowwidth,
                    0);

                // The window base for floors[1] repeats the branch logic above: it adds
                // fp[0].pheight only when there is a return plenum, so the windows start where
                // that floor starts.
                if (returnplenum == true) {
                    floors[1].setupwindows (fp[1].windown,
                        fp[1].windowheight,
                        fp[1].windowwidth,
                        fp[0].height + fp[0].pheight);
                } else {
                    floors[1].setupwindows (fp[1].windown,
                        fp[1].windowheight,
                        fp[1].windowwidth,
                        fp[0].height);
                }
                // Top windows go only on floors[1], at fp[0].height + fp[1].height in every
                // branch, with no plenum height added.
                floors[1].setuptopwindows (toprows,
                    topcolumns,
                    toplength,
                    topwidth,
                    fp[0].height + fp[1].height);
            }
            // For three stories, each floor's base is the sum of every story height below it, plus
            // the plenum heights below it when there are plenums.
            if (nstories == 3) {
                if (basementtrue == true && returnplenum == true) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupplenumvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].pheight + fp[0].height);

                    floors[1].setupplenumvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].pheight,
                        fp[0].height + fp[1].height + fp[0].pheight);

                    // floors[2]'s base is p0 + p1 + h0 + h1, which with default-equal values is
                    // 0.9144 + 0.9144 + 4.2672 + 4.2672 = 10.3632. Its plenum10 then starts 4.2672
                    // higher, at 14.6304.
                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        fp[0].pheight + fp[1].pheight + fp[0].height + fp[1].height);

                    floors[2].setupplen10umvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].pheight,
                        fp[0].pheight + fp[1].pheight + fp[0].height + fp[1].height + fp[2].height);
                } else if (basementtrue == true && returnplenum == false) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].height);

                    // Without a plenum, the bases are just cumulative story heights: 0, then h0,
                    // then h0 + h1.
                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        fp[0].height + fp[1].height);
                } else if (returnplenum == true && basementtrue == false) {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupplenumvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].height + fp[0].pheight);

                    floors[1].setupplenumvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].pheight,
                        fp[0].height + fp[1].height + fp[0].pheight);

                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        fp[0].height + fp[1].height + fp[0].pheight + fp[1].pheight);

                    floors[2].setupplen10umvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].pheight,
                        fp[0].height + fp[1].height + fp[2].height + fp[0].pheight + fp[1].pheight);
                } else {
                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        fp[0].height);

                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        fp[0].height + fp[1].height);
                }

                floors[0].setupwindows (fp[0].windown,
                    fp[0].windowheight,
                    fp[0].windowwidth,
                    0);
                // Window bases follow the floor bases, so with a plenum, floors[2]'s windows start
                // at h0 + h1 + p0 + p1.
                if (returnplenum == true) {
                    floors[1].setupwindows (fp[1].windown,
                        fp[1].windowheight,
                        fp[1].windowwidth,
                        fp[0].height + fp[0].pheight);
                    floors[2].setupwindows (fp[2].windown,
                        fp[2].windowheight,
                        fp[2].windowwidth,
                        fp[0].height + fp[1].height + fp[0].pheight + fp[1].pheight);
                } else {
                    floors[1].setupwindows (fp[1].windown,
                        fp[1].windowheight,
                        fp[1].windowwidth,
                        fp[0].height);
                    floors[2].setupwindows (fp[2].windown,
                        fp[2].windowheight,
                        fp[2].windowwidth,
                        fp[0].height + fp[1].height);
                }
                // Top windows go on floors[2] at h0 + h1 + h2, with the plenum heights left out.
                floors[2].setuptopwindows (toprows,
                    topcolumns,
                    toplength,
                    topwidth,
                    fp[0].height + fp[1].height + fp[2].height);
            }
            // Above three stories, wzm is the base height of floors[1] and wzt the base of
            // floors[2]. Both include the stories that floors[1] stands in for through
            // midfloormultiply.
            if (nstories > 3) {
                // wzm and wzt are declared outside the branches because the window calls after the
                // branches read them in every layout.
                double wzm;
                double wzt;
                if (basementtrue == true && returnplenum == true) {
                    int a = Convert.ToInt32 (Math.Ceiling (Convert.ToDouble ((nstories - 2) / 2)));
                    // wzm places floors[1] above the ground story with its plenum, plus a - 1
                    // middle stories with theirs. With the defaults, a = 1 gives 0.9144 + 4.2672 =
                    // 5.1816, and a = 2 adds another 5.1816, giving 10.3632.
                    wzm = (a - 1) * (fp[1].pheight + fp[1].height) + (fp[0].pheight + fp[0].height);
                    // The middle floor's plenum10 starts one story height above wzm.
                    double wzmb = wzm + fp[1].height;
                    // wzt stacks the ground story with its plenum and all nstories - 2 middle
                    // stories with theirs. For 5 stories with the defaults that is 3 × 5.1816 +
                    // 5.1816 = 20.7264.
                    wzt = (nstories - 2) * (fp[1].pheight + fp[1].height) + fp[0].pheight + fp[0].height;
                    // The top plenum10 starts at wzt + fp[2].height, which is 24.9936 in the
                    // 5-story example.
                    double wztb = wzt + fp[2].height;

                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    // Even the ground floor's plenum takes the plenum10 form here, matching the
                    // code 2 that setupfivezonebuilding gives every floor above three stories.
                    floors[0].setupplen10umvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        wzm);

                    floors[1].setupplen10umvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].pheight,
                        wzmb);

                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        wzt);

                    floors[2].setupplen10umvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].pheight,
                        wztb);
                } else if (basementtrue == true && returnplenum == false) {
                    int a = Convert.ToInt32 (Math.Ceiling (Convert.ToDouble ((nstories - 2) / 2)));
                    // Without a plenum only story heights stack, so a = 1 gives wzm =
                    // fp[0].height. For 5 stories with the defaults, wzt = 3 × 4.2672 + 4.2672 =
                    // 17.0688.
                    wzm = (a - 1) * fp[1].height + fp[0].height;
                    wzt = (nstories - 2) * fp[1].height + fp[0].height;

                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupbasementvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].bheight,
                        fp[0].bheight * -1);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        wzm);

                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        wzt);
                } else if (returnplenum == true && basementtrue == false) {
                    // These are the same formulas as in the basement-and-plenum branch, since the
                    // basement changes no height above 0.
                    int a = Convert.ToInt32 (Math.Ceiling (Convert.ToDouble ((nstories - 2) / 2)));
                    wzm = (a - 1) * (fp[1].pheight + fp[1].height) + fp[0].height + fp[0].pheight;
                    double wzmb = wzm + fp[1].height;
                    wzt = (nstories - 2) * (fp[1].pheight + fp[1].height) + fp[0].pheight + fp[0].height;
                    double wztb = wzt + fp[2].height;

                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[0].setupplen10umvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].pheight,
                        fp[0].height);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        wzm);

                    floors[1].setupplen10umvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].pheight,
                        wzmb);

                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        wzt);

                    floors[2].setupplen10umvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].pheight,
                        wztb);
                } else {
                    // These are the same formulas as in the basement-only branch.
                    int a = Convert.ToInt32 (Math.Ceiling (Convert.ToDouble ((nstories - 2) / 2)));
                    wzm = (a - 1) * fp[1].height + fp[0].height;
                    wzt = (nstories - 2) * fp[1].height + fp[0].height;

                    floors[0].setupvertices (fp[0].length,
                        fp[0].width,
                        fp[0].ext,
                        fp[0].height,
                        0);

                    floors[1].setupvertices (fp[1].length,
                        fp[1].width,
                        fp[1].ext,
                        fp[1].height,
                        wzm);

                    floors[2].setupvertices (fp[2].length,
                        fp[2].width,
                        fp[2].ext,
                        fp[2].height,
                        wzt);
                }

                // Window bases reuse wzm and wzt, so in every branch each floor's windows start at
                // that floor's base.
                floors[0].setupwindows (fp[0].windown,
                    fp[0].windowheight,
                    fp[0].windowwidth,
                    0);
                floors[1].setupwindows (fp[1].windown,
                    fp[1].windowheight,
                    fp[1].windowwidth,
                    wzm);
                floors[2].setupwindows (fp[2].windown,
                    fp[2].windowheight,
                    fp[2].windowwidth,
                    wzt);

                // The top-window height counts story heights only: nstories - 2 middle stories
                // plus the ground and top stories. For 5 stories with the defaults that is 3 ×
                // 4.2672 + 4.2672 + 4.2672 = 21.336. This equals wzt + fp[2].height only in the
                // branches without a plenum.
                double wztotal = (nstories - 2) * fp[1].height + fp[0].height + fp[2].height;
                floors[2].setuptopwindows (toprows,
                    topcolumns,
                    toplength,
                    topwidth,
                    wztotal);
            }
        }
    }
}
