/*
 * Builds and writes the EnergyPlus geometry for a T-shaped building of one or more stories, with
 * an optional basement under the first level and optional return plenums above levels. Per-level
 * dimensions live in fp, the floor objects built from them live in floors, and nstories,
 * basementtrue and returnplenum select among parallel branches in nearly every method. The fp
 * entries are filled first. setupbuilding then creates the floor objects and hands facing surface
 * names between neighbouring levels, and setupallvertices places each level at its elevation. The
 * shading and construction methods attach names to surfaces and windows, and writeout streams the
 * finished objects out. Buildings taller than three stories use only three floor objects: a bottom
 * level, one middle level multiplied to stand for every intermediate story, and a top level.
 */
using System;
using System.IO;
using System.Text;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// The three public flags and the two fixed-size arrays at the bottom of the class are its
    /// whole state; callers set nstories, basementtrue and returnplenum before any setup method
    /// runs, because every method branches on them.
    /// </summary>
    public class TShapeBuilding
    {
        /// <summary>
        /// Walks the modeled levels in order and writes each zone, then each of its surfaces, then
        /// each window on that surface and the window's shading control, with a blank line after
        /// every object. Each level's plenum is written after its zones. The basement, owned by the
        /// first level, is written once at the very end.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            sw.WriteLine("!#TShapeBld");
            // Caps the loop at three levels, since only three floor objects exist: nstories of 5
            // still writes three levels, and a zero or negative nstories still writes floors[0],
            // which must therefore exist.
            int nfloors = 1;
            if (nstories >= 1) { nfloors = 1; }
            if (nstories >= 2) { nfloors = 2; }
            if (nstories >= 3) { nfloors = 3; }
            for (int i = 0; i < nfloors; i++)
            {
                for (int j = 0; j < floors[i].nzonesperfloor; j++)
                {
                    // Only zone-level objects (zones, plenum and basement) receive the version
                    // number; surfaces, windows and shading controls are written without it.
                    floors[i].zones[j].writeout(sw, version);
                    sw.WriteLine();
                    for (int k = 0; k < floors[i].zones[j].nsurfaces; k++)
                    {
                        floors[i].zones[j].surfaces[k].writeout(sw);
                        sw.WriteLine();
                        for (int m = 0; m < floors[i].zones[j].surfaces[k].nwindows; m++)
                        {
                            floors[i].zones[j].surfaces[k].windows[m].writeout(sw);
                            sw.WriteLine();
                            // Shading controls are stored at the same index as their window, so
                            // control m belongs to window m. Null slots and controls whose
                            // shadingtype is 0 are skipped, so those windows produce no control
                            // object in the output.
                            if (floors[i].zones[j].surfaces[k].shadingcontrols[m] != null && floors[i].zones[j].surfaces[k].shadingcontrols[m].shadingtype != 0)
                            {
                                floors[i].zones[j].surfaces[k].shadingcontrols[m].writeout(sw);
                                sw.WriteLine();
                            }
                        }
                    }
                }
                // A plenum is written when either plenum flag is set; its surfaces are written
                // without a window loop, so no windows are expected on plenum surfaces.
                if (floors[i].plenumflag1 == true || floors[i].plenumflag2 == true)
                {
                    floors[i].plenum.writeout(sw, version);
                    sw.WriteLine();
                    for (int j = 0; j < floors[i].plenum.nsurfaces; j++)
                    {
                        floors[i].plenum.surfaces[j].writeout(sw);
                        sw.WriteLine();
                    }
                }
            }
            // Only floors[0] is checked for a basement, matching setupbuilding, which passes the
            // basement flag as true to floors[0] alone. Unlike the other zones, the basement zone
            // is not followed by a blank line; only its surfaces are.
            if (floors[0].basementflag == true)
            {
                floors[0].bsmt.writeout(sw, version);
                for (int j = 0; j < floors[0].bsmt.nsurfaces; j++)
                {
                    floors[0].bsmt.surfaces[j].writeout(sw);
                    sw.WriteLine();
                }
            }
        }
        /// <summary>
        /// Fills fp[0] with fixed default dimensions for the first level. Plan values (length,
        /// width, end1, end2, offset) are used as given, while every vertical value is a foot
        /// figure converted to meters with 0.3048: 14 ft gives a 4.2672 m story, 12 ft gives 3.6576
        /// m for both ext and the basement, and 3 ft gives a 0.9144 m plenum.
        /// </summary>
        public void initialize1floor()
        {
            fp[0] = new tshapefloorparms();
            fp[0].length = 100.0;
            fp[0].width = 100.0;
            fp[0].height = 14.0 * 0.3048; //m
            fp[0].ext = 12.0 * 0.3048; //m
            fp[0].end1 = 33.33;
            fp[0].end2 = 33.33;
            fp[0].pheight = 3.0 * 0.3048; //m
            fp[0].bheight = 12.0 * 0.3048; //m

            fp[0].offset = 33.33;

            // Reads floors[0].nperimeterzones, so floors[0] must already hold a floor object when
            // this runs; every perimeter zone gets the same 1.0 m by 0.5 m window size.
            for (int j = 0; j < floors[0].nperimeterzones; j++)
            {
                fp[0].windowheight[j] = 1.0; //m
                fp[0].windowwidth[j] = 0.5; //m
            }

            // Window counts allow one window per 10 plan units of each facade segment, rounded to
            // the nearest integer by Convert.ToInt32, with halves going to the even neighbour.
            // With the defaults the eight counts come out as 3, 7, 3, 3, 10, 3, 3 and 7.
            fp[0].windown[0] = (System.Convert.ToInt32(fp[0].end1 / 10.0));
            // (100 - 33.33) / 10 = 6.667, which rounds up to 7.
            fp[0].windown[1] = (System.Convert.ToInt32((fp[0].width - fp[0].end2) / 10.0));
            // 100 - 33.33 - 33.33 = 33.34, so 3.334 rounds down to 3.
            fp[0].windown[2] = (System.Convert.ToInt32((fp[0].length - fp[0].end1 - fp[0].offset) / 10.0));
            fp[0].windown[3] = (System.Convert.ToInt32((fp[0].end2) / 10.0));
            fp[0].windown[4] = (System.Convert.ToInt32((fp[0].width) / 10.0));
            fp[0].windown[5] = (System.Convert.ToInt32((fp[0].end2) / 10.0));
            fp[0].windown[6] = (System.Convert.ToInt32((fp[0].offset) / 10.0));
            fp[0].windown[7] = (System.Convert.ToInt32((fp[0].width - fp[0].end2) / 10.0));
        }
        /// <summary>
        /// The second level's parameters are whatever Equateclass.equatetfloorparms returns for
        /// fp[0]. With fewer than two stories, fp[1] stays null.
        /// </summary>
        public void initialize2floor()
        {
            if (nstories >= 2)
            {
                Equateclass meq = new Equateclass();
                fp[1] = meq.equatetfloorparms(fp[0]);
            }
        }
        /// <summary>
        /// Derives fp[2] from fp[1], so initialize2floor must run first; for three or more stories
        /// fp[1] would otherwise still be null when it is passed in here.
        /// </summary>
        public void intialize3floor()
        {
            if (nstories >= 3)
            {
                Equateclass meq = new Equateclass();
                fp[2] = meq.equatetfloorparms(fp[1]);
            }
        }
        /// <summary>
        /// Creates the floor objects and configures each level's dimensions, zone names and
        /// inter-level adjacencies. The fifth setparameters argument is a plenum kind: 0 means
        /// none. Up to three stories, 2 goes to the topmost level with a plenum and 1 to lower
        /// ones; above three stories, every level gets 2. setupallvertices pairs kind 1 with
        /// setupplenumvertices and kind 2 with setupplenumvertices2, so the two methods must change
        /// together. A nstories of zero or less creates nothing.
        /// </summary>
        public void setupbuilding()
        {
            if (nstories == 1)
            {
                floors[0] = new Tshapefloorwithplenum();
                // One story with both basement and plenum: the level owns a kind-2 plenum plus the
                // basement (flag true with height bheight).
                if (returnplenum && basementtrue) //basement, plenum
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupnomenclature("Level_1");

                    // inside collects the basement surfaces that follow its perimeter walls, one
                    // per zone. outside collects each zone's surface 5, but the last zone uses
                    // surface 7. That zone's extra surfaces shift its roles: its surfaces 6 and 7
                    // play the parts that 4 and 5 play elsewhere, as setupconstructions also
                    // shows.
                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                       outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    // Both calls go to floors[0], which owns the basement, so the basement's names
                    // and the level's own bottom-facing names are handed to the same object for
                    // the two sides of that boundary.
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);
                }
                else if (basementtrue && !returnplenum) //basement only
                {
                    // Basement only: the plenum kind is 0 with zero height, and the basement is
                    // set up exactly as in the branch above.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupnomenclature("Level_1");

                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);
                    // Without a plenum, the level's own top surfaces are closed off with
                    // aboveroof; no branch that has a plenum on the top level ever calls
                    // aboveroof.
                    floors[0].aboveroof();
                }
                else if (returnplenum && !basementtrue) //plenum only
                {
                    // Plenum only on a single story: no adjacency names are exchanged, because
                    // there is no level or basement below to pair with.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupnomenclature("Level_1");
                }
                else //just ground floor
                {

                    // Single story with neither option: only the roof needs setting, via aboveroof
                    // below.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupnomenclature("Level_1");

                    floors[0].aboveroof();
                }
            }
            // Two stories: both floor objects are created before any branch, so every case below
            // can index floors[0] and floors[1].
            if (nstories == 2)
            {
                floors[0] = new Tshapefloorwithplenum();
                floors[1] = new Tshapefloorwithplenum();
                if (basementtrue && returnplenum) //second floor, plenum, basement
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.0, fp[0].end1, fp[0].end2, fp[1].offset);
                    //assign names
                    floors[0].setupnomenclature("Level_1");

                    // The bottom level is paired with its basement exactly as in the single-story
                    // case.
                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);

                    floors[1].setupnomenclature("Level_2");

                    // These arrays are sized from floors[0] but filled using floors[1]'s zone
                    // count, so all levels must share the same nzonesperfloor. The lower names
                    // come from floors[0]'s plenum, at the surfaces following its perimeter walls,
                    // so the plenum rather than the first level sits between the two stories.
                    string[] inside1 = new string[floors[0].nzonesperfloor];
                    string[] outside1 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside1[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside1[floors[0].nzonesperfloor - 1] = floors[1].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        inside1[j] = floors[0].plenum.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }

                    // floors[0] receives the upper level's bottom-facing names for its plenum, and
                    // floors[1] receives the plenum's names as the surfaces below it.
                    floors[0].defineaboveplenum(outside1);
                    floors[1].definebelow(inside1);
                }
                else if (basementtrue && !returnplenum) //second floor, basement
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.0, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    //assign names
                    floors[0].setupnomenclature("Level_1");

                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);

                    floors[1].setupnomenclature("Level_2");

                    // With no plenum, names pass directly between levels. The lower level's
                    // surface 4 (surface 6 for its last zone) goes to the upper level's
                    // definebelow, and the upper level's surface 5 (surface 7) goes to the lower
                    // level's defineabove.
                    string[] inside1 = new string[floors[0].nzonesperfloor];
                    string[] outside1 = new string[floors[1].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside1[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside1[floors[1].nzonesperfloor - 1] = floors[1].zones[floors[1].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside1[j] = floors[0].zones[j].surfaces[4].surfacename;
                    }
                    inside1[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[6].surfacename;
                    floors[0].defineabove(outside1);
                    floors[1].definebelow(inside1);
                    // Only the top level gets aboveroof, since the lower level's top is already
                    // paired with the upper level.
                    floors[1].aboveroof();
                }
                else if (returnplenum && !basementtrue) //second floor, plenum
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    //assign names
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");

                    // Plenum without basement: the same plenum pairing as the basement-and-plenum
                    // branch, without the basement step.
                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[1].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].plenum.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }

                    floors[0].defineaboveplenum(outside);
                    floors[1].definebelow(inside);
                }
                else //second floor, slab only
                {
                    // Neither option: both levels get plenum kind 0 and no basement, and surfaces
                    // are paired directly as in the basement-only branch.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.0, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");

                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[1].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[1].nzonesperfloor - 1] = floors[1].zones[floors[1].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].zones[j].surfaces[4].surfacename;
                    }
                    inside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[6].surfacename;
                    floors[0].defineabove(outside);
                    floors[1].definebelow(inside);
                    floors[1].aboveroof();
                }

            }
            // Three stories follow the two-story pattern, with a second boundary between the
            // middle and top levels.
            if (nstories == 3)
            {
                floors[0] = new Tshapefloorwithplenum();
                floors[1] = new Tshapefloorwithplenum();
                floors[2] = new Tshapefloorwithplenum();
                if (basementtrue && returnplenum) //bottom floor, plenum, basement
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 1, fp[1].pheight, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");
                    floors[2].setupnomenclature("Level_3");
                    //define adjacent surfaces

                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);

                    //middle floor
                    string[] inside1 = new string[floors[0].nzonesperfloor];
                    string[] outside1 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside1[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside1[floors[0].nzonesperfloor - 1] = floors[1].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        inside1[j] = floors[0].plenum.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }

                    floors[0].defineaboveplenum(outside1);
                    floors[1].definebelow(inside1);

                    // The top level pairs with the middle level's plenum. The plenum index still
                    // adds floors[0].nperimeterzones, which again relies on every level having the
                    // same perimeter-zone count.
                    string[] inside2 = new string[floors[0].nzonesperfloor];
                    string[] outside2 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[2].nzonesperfloor; j++)
                    {
                        outside2[j] = floors[2].zones[j].surfaces[5].surfacename;
                    }
                    outside2[floors[2].nzonesperfloor - 1] = floors[2].zones[floors[2].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[2].nzonesperfloor; j++)
                    {
                        inside2[j] = floors[1].plenum.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }

                    floors[1].defineaboveplenum(outside2);
                    floors[2].definebelow(inside2);
                }
                else if (basementtrue && !returnplenum) // bottom floor, basement
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.0, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.0, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");
                    floors[2].setupnomenclature("Level_3");
                    //define adjacent surfaces

                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);

                    //second floor
                    string[] inside1 = new string[floors[0].nzonesperfloor];
                    string[] outside1 = new string[floors[1].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside1[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside1[floors[1].nzonesperfloor - 1] = floors[1].zones[floors[1].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside1[j] = floors[0].zones[j].surfaces[4].surfacename;
                    }
                    inside1[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[6].surfacename;
                    floors[0].defineabove(outside1);
                    floors[1].definebelow(inside1);

                    //top floor
                    string[] inside2 = new string[floors[0].nzonesperfloor];
                    string[] outside2 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[2].nzonesperfloor; j++)
                    {
                        outside2[j] = floors[2].zones[j].surfaces[5].surfacename;
                    }
                    outside2[floors[2].nzonesperfloor - 1] = floors[2].zones[floors[2].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        inside2[j] = floors[1].zones[j].surfaces[4].surfacename;
                    }
                    inside2[floors[2].nzonesperfloor - 1] = floors[1].zones[floors[2].nzonesperfloor - 1].surfaces[6].surfacename;
                    floors[1].defineabove(outside2);
                    floors[2].definebelow(inside2);
                    floors[2].aboveroof();
                }
                else if (returnplenum && !basementtrue) //bottom floor, plenum
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 1, fp[1].pheight, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");
                    floors[2].setupnomenclature("Level_3");
                    //define adjacent surfaces
                    //second floor
                    string[] inside1 = new string[floors[0].nzonesperfloor];
                    string[] outside1 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside1[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }
                    outside1[floors[0].nzonesperfloor - 1] = floors[1].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        inside1[j] = floors[0].plenum.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }

                    floors[0].defineaboveplenum(outside1);
                    floors[1].definebelow(inside1);

                    //top floor
                    string[] inside2 = new string[floors[0].nzonesperfloor];
                    string[] outside2 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[2].nzonesperfloor; j++)
                    {
                        outside2[j] = floors[2].zones[j].surfaces[5].surfacename;
                    }
                    outside2[floors[2].nzonesperfloor - 1] = floors[2].zones[floors[2].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[2].nzonesperfloor; j++)
                    {
                        inside2[j] = floors[1].plenum.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }

                    floors[1].defineaboveplenum(outside2);
                    floors[2].definebelow(inside2);
                }
                else //bottom floor, slab
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.0, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.0, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");
                    floors[2].setupnomenclature("Level_3");
                    //second floor
                    string[] inside1 = new string[floors[0].nzonesperfloor];
                    string[] outside1 = new string[floors[1].nzonesperfloor];
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        outside1[j] = floors[1].zones[j].surfaces[5].surfacename;
                    }

                    outside1[floors[1].nzonesperfloor - 1] = floors[1].zones[floors[1].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside1[j] = floors[0].zones[j].surfaces[4].surfacename;
                    }
                    inside1[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[6].surfacename;
                    floors[0].defineabove(outside1);
                    floors[1].definebelow(inside1);
                    //top floor
                    string[] inside2 = new string[floors[0].nzonesperfloor];
                    string[] outside2 = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[2].nzonesperfloor; j++)
                    {
                        outside2[j] = floors[2].zones[j].surfaces[5].surfacename;
                    }

                    outside2[floors[2].nzonesperfloor - 1] = floors[2].zones[floors[2].nzonesperfloor - 1].surfaces[7].surfacename;
                    for (int j = 0; j < floors[1].nzonesperfloor; j++)
                    {
                        inside2[j] = floors[1].zones[j].surfaces[4].surfacename;
                    }
                    inside2[floors[2].nzonesperfloor - 1] = floors[1].zones[floors[2].nzonesperfloor - 1].surfaces[6].surfacename;
                    floors[1].defineabove(outside2);
                    floors[2].definebelow(inside2);
                    floors[2].aboveroof();
                }


            }
            // More than three stories still uses three floor objects. Instead of exchanging
            // surface-name arrays, the inter-level boundaries are set through the abstract
            // methods. floors[1] is multiplied by nstories - 2 to stand in for every intermediate
            // story, so six stories give a multiplier of 4.
            if (nstories > 3)
            {
                floors[0] = new Tshapefloorwithplenum();
                floors[1] = new Tshapefloorwithplenum();
                floors[2] = new Tshapefloorwithplenum();
                if (basementtrue && returnplenum) //bottom floor, plenum, basement
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_Bottom");
                    floors[1].setupnomenclature("Level_Middle");
                    floors[2].setupnomenclature("Level_Top");
                    //define adjacent surfaces
                    //bottom floor
                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);
                    // The basement boundary is still named explicitly; only the boundaries above
                    // the bottom level go through the abstract calls.
                    floors[0].aboveabstractplenum();

                    floors[1].belowabstract();
                    floors[1].aboveabstractplenum();

                    floors[2].belowabstract();

                    floors[1].midfloormultiply(nstories - 2);
                }
                else if (basementtrue && !returnplenum) //bottom floor, basement
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, true, fp[0].bheight, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.0, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.0, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_Bottom");
                    floors[1].setupnomenclature("Level_Middle");
                    floors[2].setupnomenclature("Level_Top");
                    //define adjacent surfaces
                    //bottom floor
                    string[] inside = new string[floors[0].nzonesperfloor];
                    string[] outside = new string[floors[0].nzonesperfloor];
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        inside[j] = floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].surfacename;
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        outside[j] = floors[0].zones[j].surfaces[5].surfacename;
                    }
                    outside[floors[0].nzonesperfloor - 1] = floors[0].zones[floors[0].nzonesperfloor - 1].surfaces[7].surfacename;
                    floors[0].definebelow(inside);
                    floors[0].defineabovebasement(outside);
                    // Without a plenum, the noplenum variants are used, and the top level needs
                    // aboveroof.
                    floors[0].aboveabstractnoplenum();

                    floors[1].belowabstract();
                    floors[1].aboveabstractnoplenum();

                    floors[2].belowabstract();

                    floors[1].midfloormultiply(nstories - 2);
                    floors[2].aboveroof();
                }
                else if (returnplenum && !basementtrue) //bottom floor, plenum
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_Bottom");
                    floors[1].setupnomenclature("Level_Middle");
                    floors[2].setupnomenclature("Level_Top");
                    //define adjacent surfaces
                    floors[0].aboveabstractplenum();

                    floors[1].belowabstract();
                    floors[1].aboveabstractplenum();

                    floors[2].belowabstract();

                    floors[1].midfloormultiply(nstories - 2);
                }
                else // bottom floor, slab
                {
                    //setup parameters
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.0, false, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.0, false, 0.0, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.0, false, 0.0, fp[2].end1, fp[2].end2, fp[2].offset);
                    //setup names
                    floors[0].setupnomenclature("Level_Bottom");
                    floors[1].setupnomenclature("Level_Middle");
                    floors[2].setupnomenclature("Level_Top");
                    //define adjacent surfaces
                    floors[0].aboveabstractnoplenum();

                    floors[1].belowabstract();
                    floors[1].aboveabstractnoplenum();

                    floors[2].belowabstract();

                    floors[1].midfloormultiply(nstories - 2);
                    floors[2].aboveroof();
                }
            }


        }
      
        /// <summary>
        /// Gives every window slot on surface 3 of each perimeter zone on the first level a fresh
        /// shading-control object. Only floors[0] is covered, and whether writeout emits these
        /// depends on the new object's shadingtype.
        /// </summary>
        public void initializeshadings()
        {
            if (nstories >= 1)
            {
                for (int j = 0; j < floors[0].nperimeterzones; j++)
                {
                    for (int i = 0; i < floors[0].zones[j].surfaces[3].nwindows; i++)
                    {
                       floors[0].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol();
                    }
                }
            }
        }
        /// <summary>
        /// Copies the per-zone shading controls from ascin onto each window of surface 3 in the
        /// perimeter zones of up to three levels. ascin.shadingcontrols is indexed by a running
        /// perimeter-zone number across levels: zone j of floor 0 is j, of floor 1 is j plus floor
        /// 0's count, and of floor 2 adds floor 1's count too. With four perimeter zones per level,
        /// floor 1 zone 2 reads entry 6.
        /// </summary>
        public void setupshadings(abstractshadingcontrols ascin)
        {
            Equateclass meq = new Equateclass();

            if (nstories >= 1)
            {
                for (int j = 0; j < floors[0].nperimeterzones; j++)
                {
                    for (int i = 0; i < floors[0].zones[j].surfaces[3].nwindows; i++)
                    {
                        // Null entries and entries with shadingtype 0 leave the window's existing
                        // slot untouched, so writeout finds either the object from
                        // initializeshadings or whatever was already stored there.
                        if (ascin.shadingcontrols[j] != null && ascin.shadingcontrols[j].shadingtype != 0)
                        {
                            floors[0].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol();
                            // All windows in a zone get controls from the same ascin entry, but
                            // each window receives its own object from equatewindowshadingcontrol,
                            // so each can carry a distinct name.
                            floors[0].zones[j].surfaces[3].shadingcontrols[i] = meq.equatewindowshadingcontrol(ascin.shadingcontrols[j]);
                            // Each control is named "<window name> Shading Control", and that name
                            // is stored on the window, which is how a written window refers to its
                            // control.
                            StringBuilder sb = new StringBuilder();
                            sb.Append(floors[0].zones[j].surfaces[3].windows[i].name);
                            sb.Append(" ");
                            sb.Append("Shading Control");
                            floors[0].zones[j].surfaces[3].shadingcontrols[i].name = sb.ToString();
                            floors[0].zones[j].surfaces[3].windows[i].shadingcontrol = floors[0].zones[j].surfaces[3].shadingcontrols[i].name;
                        }
                    }
                }
            }
            if (nstories >= 2)
            {
                for (int j = 0; j < floors[1].nperimeterzones; j++)
                {
                    for (int i = 0; i < floors[1].zones[j].surfaces[3].nwindows; i++)
                    {
                        // Floor 1 entries start after floor 0's perimeter zones in ascin.
                        if (ascin.shadingcontrols[j + floors[0].nperimeterzones] != null && ascin.shadingcontrols[j + floors[0].nperimeterzones].shadingtype != 0)
                        {
                            floors[1].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol();
                            floors[1].zones[j].surfaces[3].shadingcontrols[i] = meq.equatewindowshadingcontrol(ascin.shadingcontrols[j + floors[0].nperimeterzones]);
                            StringBuilder sb = new StringBuilder();
                            sb.Append(floors[1].zones[j].surfaces[3].windows[i].name);
                            sb.Append(" ");
                            sb.Append("Shading Control");
                            floors[1].zones[j].surfaces[3].shadingcontrols[i].name = sb.ToString();
                            floors[1].zones[j].surfaces[3].windows[i].shadingcontrol = floors[1].zones[j].surfaces[3].shadingcontrols[i].name;
                        }
                    }
                }
            }
            if (nstories >= 3)
            {
                for (int j = 0; j < floors[2].nperimeterzones; j++)
                {
                    for (int i = 0; i < floors[2].zones[j].surfaces[3].nwindows; i++)
                    {
                        // For more than three stories, floors[1] is the multiplied middle object,
                        // so one set of entries after floor 0's serves all intermediate stories,
                        // and the entries after it serve the top object.
                        if (ascin.shadingcontrols[j + floors[0].nperimeterzones + floors[1].nperimeterzones] != null && ascin.shadingcontrols[j + floors[0].nperimeterzones + floors[1].nperimeterzones].shadingtype != 0)
                        {
                            floors[2].zones[j].surfaces[3].shadingcontrols[i] = new epwindowpropertyshadingcontrol();
                            floors[2].zones[j].surfaces[3].shadingcontrols[i] = meq.equatewindowshadingcontrol(ascin.shadingcontrols[j + floors[0].nperimeterzones + floors[1].nperimeterzones]);
                            StringBuilder sb = new StringBuilder();
                            sb.Append(floors[2].zones[j].surfaces[3].windows[i].name);
                            sb.Append(" ");
                            sb.Append("Shading Control");
                            floors[2].zones[j].surfaces[3].shadingcontrols[i].name = sb.ToString();
                            floors[2].zones[j].surfaces[3].windows[i].shadingcontrol = floors[2].zones[j].surfaces[3].shadingcontrols[i].name;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Assigns construction names to basement, zone, plenum and window surfaces by fixed
        /// surface indices, using per-level rows of the construction tables. Nothing happens for
        /// nstories below 1. The indices must match the surface layout that setupbuilding's floor
        /// objects produce.
        /// </summary>
        public void setupconstructions(abstractconstructiontypes constructionnames, abstractwindowconstructions windownames)
        {
            if (nstories >= 1)
            {
                // Basement: the first nperimeterzones surfaces take Bsmtconstructions[0], and the
                // next nzonesperfloor surfaces, the ones setupbuilding pairs with the zones above,
                // take Bsmtconstructions[1].
                if (floors[0].basementflag == true)
                {
                    for (int j = 0; j < floors[0].nperimeterzones; j++)
                    {
                        floors[0].bsmt.surfaces[j].constructionname = constructionnames.Bsmtconstructions[0];
                    }
                    for (int j = 0; j < floors[0].nzonesperfloor; j++)
                    {
                        floors[0].bsmt.surfaces[j + floors[0].nperimeterzones].constructionname = constructionnames.Bsmtconstructions[1];
                    }
                }
                // Same three-level cap as in writeout; row i of each table belongs to floor object
                // i, so for more than three stories row 1 applies to the multiplied middle floor.
                int nfloors = 1;
                if (nstories == 1) { nfloors = 1; }
                if (nstories == 2) { nfloors = 2; }
                if (nstories >= 3) { nfloors = 3; }

                for (int i = 0; i < nfloors; i++)
                {
                    for (int j = 0; j < floors[i].nperimeterzones; j++)
                    {
                        // In each perimeter zone, surfaces 0 to 2 take column 0 and surface 3, the
                        // one that carries windows, takes column 1.
                        for (int g = 0; g < 3; g++)
                        {
                            floors[i].zones[j].surfaces[g].constructionname = constructionnames.Floorconstructions[i, 0];
                        }
                        floors[i].zones[j].surfaces[3].constructionname = constructionnames.Floorconstructions[i, 1];
                    }
                    // The zone right after the perimeter zones has four walls (surfaces 0 to 3)
                    // and the next zone has six (0 to 5), all taking column 0.
                    for (int j = 0; j < 4; j++)
                    {
                        floors[i].zones[floors[i].nperimeterzones].surfaces[j].constructionname = constructionnames.Floorconstructions[i, 0];
                    }
                    for (int j = 0; j < 6; j++)
                    {
                        floors[i].zones[floors[i].nperimeterzones + 1].surfaces[j].constructionname = constructionnames.Floorconstructions[i, 0];
                    }
                    // Surface 4 takes column 2 and surface 5 takes column 3 in every zone but the
                    // last, where surfaces 6 and 7 fill those roles; these are the same surfaces
                    // setupbuilding passes between levels.
                    for (int j = 0; j < floors[i].nzonesperfloor - 1; j++)
                    {
                        floors[i].zones[j].surfaces[4].constructionname = constructionnames.Floorconstructions[i, 2];
                    }
                    floors[i].zones[floors[0].nzonesperfloor - 1].surfaces[6].constructionname = constructionnames.Floorconstructions[i, 2];
                    for (int j = 0; j < floors[i].nzonesperfloor - 1; j++)
                    {
                        floors[i].zones[j].surfaces[5].constructionname = constructionnames.Floorconstructions[i, 3];
                    }
                    floors[i].zones[floors[i].nzonesperfloor - 1].surfaces[7].constructionname = constructionnames.Floorconstructions[i, 3];

                    // A flagged plenum has walls, then one surface per zone, then another per
                    // zone. With 4 perimeter zones and 6 zones per level, surfaces 0 to 3 take
                    // column 0, 4 to 9 take column 1, and 10 to 15 take column 2.
                    if (floors[i].plenumflag1 == true)
                    {
                        for (int j = 0; j < floors[i].nperimeterzones; j++)
                        {
                            floors[i].plenum.surfaces[j].constructionname = constructionnames.Plenumconstructions[i, 0];
                        }
                        for (int j = 0; j < floors[i].nzonesperfloor; j++)
                        {
                            floors[i].plenum.surfaces[j + floors[i].nperimeterzones].constructionname = constructionnames.Plenumconstructions[i, 1];
                        }
                        for (int j = 0; j < floors[i].nzonesperfloor; j++)
                        {
                            floors[i].plenum.surfaces[j + floors[i].nperimeterzones + floors[0].nzonesperfloor].constructionname = constructionnames.Plenumconstructions[i, 2];
                        }
                    }
                    // The other plenum layout has a single surface right after the walls, then one
                    // per zone. With the same 4 and 6 counts, surfaces 0 to 3 take column 0,
                    // surface 4 takes column 1, and 5 to 10 take column 2.
                    if (floors[i].plenumflag2 == true)
                    {
                        for (int j = 0; j < floors[i].nperimeterzones; j++)
                        {
                            floors[i].plenum.surfaces[j].constructionname = constructionnames.Plenumconstructions[i, 0];
                        }
                        floors[i].plenum.surfaces[floors[i].nperimeterzones].constructionname = constructionnames.Plenumconstructions[i, 1];
                        for (int j = 0; j < floors[i].nzonesperfloor; j++)
                        {
                            floors[i].plenum.surfaces[j + floors[i].nperimeterzones + 1].constructionname = constructionnames.Plenumconstructions[i, 2];
                        }
                    }
                    // Every window on surface 3 of a perimeter zone takes the window construction
                    // for its level and zone, Floorwindows[i, j].
                    for (int j = 0; j < floors[i].nperimeterzones; j++)
                    {
                        for (int k = 0; k < floors[i].zones[j].surfaces[3].nwindows; k++)
                        {
                            floors[i].zones[j].surfaces[3].windows[k].constructionname = windownames.Floorwindows[i, j];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places each level at its elevation and builds zone, plenum, basement and window
        /// vertices. Each level's origin is the sum of the story heights, plus plenum heights when
        /// returnplenum is set, of everything below it. The plenum vertex method must match the
        /// plenum kind that setupbuilding gave each level.
        /// </summary>
        public void setupallvertices()
        {
            if (nstories == 1)
            {
                if (basementtrue && returnplenum)
                //setup first floor with basement and plenum, which are all used
                {
                    // The first level starts at 0. Its plenum starts at the top of the story,
                    // height, and the basement is built with height bheight from -bheight, so it
                    // ends at ground level.
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices2(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);

                }
                else if (basementtrue && returnplenum == false)
                //setup first floor with basement and no plenum!
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);

                }
                else if (returnplenum && basementtrue == false)
                //setup first floor with plenum but no basement
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices2(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);

                }
                else
                //setup first floor, just ground floor
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                }
                // Windows use the same base elevation as the level's vertices, 0.0 for the first
                // level.
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.0, fp[0].length, fp[0].width, fp[0].height,
                    fp[0].end1, fp[0].end2, fp[0].offset);
            }
            if (nstories == 2)
            {
                if (basementtrue && returnplenum)
                // Set up both floors!  first floor would have plenum and basement, second floor would have plenum  
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    // With plenums, the second level starts above the first story and its plenum.
                    // Using the defaults, 4.2672 + 0.9144 = 5.1816 m, and its plenum begins at
                    // 5.1816 + 4.2672 = 9.4488 m.
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].pheight + fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[1].setupplenumvertices2(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, fp[0].height + fp[1].height + fp[0].pheight, fp[1].end1, fp[1].end2, fp[1].offset);
                }
                else if (basementtrue && returnplenum == false)
                // Set up both floors!  first floor would have basement, second floor would be attached   
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    // Without plenums, the second level starts directly at the first story's
                    // height, 4.2672 m with the defaults.
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                }
                else if (returnplenum && basementtrue == false)
                // Set up both floors!  first floor would have plenum, second floor would have plenum    
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].pheight + fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[1].setupplenumvertices2(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, fp[0].height + fp[1].height + fp[0].pheight, fp[1].end1, fp[1].end2, fp[1].offset);
                }
                else
                // Set up both floors!  first floor would have nothing, second floor would be attached
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                }
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.0, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                // Window elevations repeat the level origins computed in the branches above, so
                // changing a story's base height means changing it in both places.
                if (returnplenum)
                {
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height + fp[0].pheight, fp[1].length, fp[1].width, fp[1].height,
                     fp[1].end1, fp[1].end2, fp[1].offset);
                }
                else
                {
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height, fp[1].length, fp[1].width, fp[1].height,
                     fp[1].end1, fp[1].end2, fp[1].offset);
                }
            }
            if (nstories == 3)
            {
                if (basementtrue && returnplenum)
                // Set up all floors!  first floor would have plenum and basement, second floor would have plenum and be attached, and third floor plenum 
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].pheight + fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[1].setupplenumvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, fp[0].height + fp[1].height + fp[0].pheight, fp[1].end1, fp[1].end2, fp[1].offset);
                    // Third level with plenums: 0.9144 + 0.9144 + 4.2672 + 4.2672 = 10.3632 m with
                    // the defaults, and its plenum starts at 14.6304 m.
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, fp[0].pheight + fp[1].pheight + fp[0].height + fp[1].height, fp[2].end1, fp[2].end2, fp[2].offset);
                    floors[2].setupplenumvertices2(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, fp[0].pheight + fp[1].pheight + fp[0].height + fp[1].height + fp[2].height, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                else if (basementtrue && returnplenum == false)
                // Set up all floors!  first floor would have basement, second floor be attached, and third floor be attached 
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                    // Without plenums the third level starts at 4.2672 + 4.2672 = 8.5344 m with
                    // the defaults.
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, fp[0].height + fp[1].height, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                else if (returnplenum && basementtrue == false)
                // Set up all floors!  first floor would have plenum, second floor would have plenum and be attached, and third floor plenum 
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height + fp[0].pheight, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[1].setupplenumvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, fp[0].height + fp[1].height + fp[0].pheight, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height,
                        (fp[0].height + fp[1].height + fp[0].pheight + fp[1].pheight), fp[2].end1, fp[2].end2, fp[2].offset);
                    floors[2].setupplenumvertices2(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, fp[0].height + fp[1].height + fp[2].height + fp[0].pheight + fp[1].pheight, fp[2].end1, fp[2].end2, fp[2].offset);

                }
                else
                // Set up all floors!  first floor would have nothing but ceiling height, second floor be attached, and third floor be attached 
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, fp[0].height + fp[1].height, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.0, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                if (returnplenum)
                {
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height + fp[0].pheight, fp[1].length, fp[1].width, fp[1].height,
                        fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupwindows(fp[2].windown, fp[2].windowheight, fp[2].windowwidth, fp[0].height + fp[1].height + fp[0].pheight + fp[1].pheight, fp[2].length, fp[2].width, fp[2].height,
                        fp[2].end1, fp[2].end2, fp[2].offset);

                }
                else
                {
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height, fp[1].length, fp[1].width, fp[1].height,
                        fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupwindows(fp[2].windown, fp[2].windowheight, fp[2].windowwidth, fp[0].height + fp[1].height, fp[2].length, fp[2].width, fp[2].height,
                        fp[2].end1, fp[2].end2, fp[2].offset);
                }
            }
            // For more than three stories, the middle object is placed at a middle story and the
            // top object at the last story; only floors[0] to floors[2] receive vertices.
            if (nstories > 3)
            {
                int count;
                double height1, bottompheight, height2, toppheight;
                if (basementtrue && returnplenum) //plenum, basement
                {
                    count = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(nstories - 2) / 2));
                    // The middle level sits above the first story and count - 1 intermediate
                    // stories, each with its plenum. For five stories with the defaults: 1 ×
                    // 5.1816 + 5.1816 = 10.3632 m, the third story.
                    height1 = (count - 1) * (fp[1].pheight + fp[1].height) + (fp[0].pheight + fp[0].height);
                    bottompheight = height1 + fp[1].height;
                    // The top level sits above the first story and all nstories - 2 intermediate
                    // stories. For five stories: 3 × 5.1816 + 5.1816 = 20.7264 m. Each plenum
                    // starts one story height above its level's origin.
                    height2 = (nstories - 2) * (fp[1].pheight + fp[1].height) + fp[0].pheight + fp[0].height;
                    toppheight = height2 + fp[2].height;
                    //setup parameters
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices2(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, height1, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[1].setupplenumvertices2(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, bottompheight, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, height2, fp[2].end1, fp[2].end2, fp[2].offset);
                    floors[2].setupplenumvertices2(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, toppheight, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                else if (basementtrue && returnplenum == false) //basement, no plenum
                {
                    count = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(nstories - 2) / 2));
                    // Same placement without plenum heights. For five stories: height1 = 4.2672 +
                    // 4.2672 = 8.5344 m and height2 = 3 × 4.2672 + 4.2672 = 17.0688 m. For four
                    // stories, count is 1, so the middle level sits right on the first story.
                    height1 = (count - 1) * fp[1].height + fp[0].height;
                    height2 = (nstories - 2) * fp[1].height + fp[0].height;
                    //setup parameters
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, height1, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, height2, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                else if (returnplenum && basementtrue == false) //plenum, no basement
                {
                    count = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(nstories - 2) / 2));
                    height1 = (count - 1) * (fp[1].pheight + fp[1].height) + fp[0].height + fp[0].pheight;
                    bottompheight = height1 + fp[1].height;
                    height2 = (nstories - 2) * (fp[1].pheight + fp[1].height) + fp[0].pheight + fp[0].height;
                    toppheight = height2 + fp[2].height;
                    //setup parameters
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[0].setupplenumvertices2(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, height1, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[1].setupplenumvertices2(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, bottompheight, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, height2, fp[2].end1, fp[2].end2, fp[2].offset);
                    floors[2].setupplenumvertices2(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, toppheight, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                else //no basement, no plenum
                {
                    count = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(nstories - 2) / 2));
                    height1 = (count - 1) * fp[1].height + fp[0].height;
                    height2 = (nstories - 2) * fp[1].height + fp[0].height;
                    //setup parameters
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.0, fp[0].end1, fp[0].end2, fp[0].offset);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, height1, fp[1].end1, fp[1].end2, fp[1].offset);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, height2, fp[2].end1, fp[2].end2, fp[2].offset);
                }
                // Every branch above assigns height1 and height2, so the shared window calls can
                // use them regardless of the options chosen.
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.0, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2, fp[0].offset);
                floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, height1, fp[1].length, fp[1].width, fp[1].height,
                    fp[1].end1, fp[1].end2, fp[1].offset);
                floors[2].setupwindows(fp[2].windown, fp[2].windowheight, fp[2].windowwidth, height2, fp[2].length, fp[2].width, fp[2].height,
                    fp[2].end1, fp[2].end2, fp[2].offset);
            }

        }
        /// <summary>
        /// At most three floor objects: the bottom level, the second or middle level, and the top
        /// level. Index 0 also owns the basement.
        /// </summary>
        public Tshapefloorwithplenum[] floors = new Tshapefloorwithplenum[3];
        /// <summary>
        /// Dimension sets matching floors by index; initialize1floor fills entry 0, and the other
        /// two are derived in order from the entry before.
        /// </summary>
        public tshapefloorparms[] fp = new tshapefloorparms[3];
        /// <summary>
        /// Story count, which selects the branch in every method; values above three switch to the
        /// three-object multiplied model.
        /// </summary>
        public int nstories;
        /// <summary>
        /// When set, floors[0] gets a basement, which is paired with its zones and written after
        /// all levels.
        /// </summary>
        public bool basementtrue;
        /// <summary>
        /// When set, levels get return plenums stacked between stories, which raises every upper
        /// level's elevation by the plenum heights below it.
        /// </summary>
        public bool returnplenum;
     
    }
}
