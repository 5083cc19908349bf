/*
 * Builds an L-shaped EnergyPlus building of eight zones per floor, with an optional basement and
 * optional return plenums, and writes it out. Callers first set nstories, basmenttrue and
 * returnplenum. They then fill fp with initialize1floor, initialize2floor and initialize3floor in
 * that order, and create the floor objects with setuplshapebuilding before the vertex,
 * construction and shading methods read them. writeoutlsb then streams every zone, surface, window
 * and shading control to a StreamWriter. Up to three stories get one floor object each. Taller
 * buildings reuse three objects as bottom, middle and top, and the middle one receives nstories -
 * 2 through midfloormultiply.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds the story settings, per-floor parameters and floor objects for one building. Every
    /// public method below reads or fills these shared arrays, and none of them checks that the
    /// earlier steps have run.
    /// </summary>
    public class LShapeBuilding
    {
        /// <summary>
        /// Story count that selects every branch. Values 1, 2 and 3 each get their own floor
        /// objects, and anything above 3 is folded into bottom, middle and top floors. At 0 or less
        /// no floor is created, and writeoutlsb emits only its header line.
        /// </summary>
        public int nstories;
        /// <summary>
        /// When set, only the first floor gets a basement: setparameters receives true for
        /// floors[0] alone in every branch. The basement's upper surfaces are then paired with that
        /// floor's zone surfaces.
        /// </summary>
        public bool basmenttrue;
        /// <summary>
        /// Selects whether floors are built with a plenum above them. When it is false, the top
        /// floor's upper side is closed with aboveroof instead.
        /// </summary>
        public bool returnplenum;

        /// <summary>
        /// Fixed at three slots. setuplshapebuilding fills only the first one, two or three, so the
        /// per-floor blocks elsewhere guard every access with an nstories check.
        /// </summary>
        public Lshapefloorwithplenum[] floors = new Lshapefloorwithplenum[3];
        /// <summary>
        /// Per-floor dimensions and window layout. fp[0] gets defaults from initialize1floor, and
        /// fp[1] and fp[2] are produced from the slot below by equatelfloorparms.
        /// </summary>
        public lshapefloorparms[] fp = new lshapefloorparms[3];

        //write out 
        public void writeoutlsb(StreamWriter sw, double version)
        {
            // The header line comes first; its leading '!' makes it a comment line in EnergyPlus
            // input.
            sw.WriteLine("!#SixZoneLShape");
            // Each story block writes the same nesting: a zone, then each of its surfaces, then
            // each window on that surface, followed by the window's shading control when one is
            // present.
            if (nstories >= 1)
            {
                //write out first floor zones, surfaces, windows, and shading controls
                for (int i = 0; i < 8; i++)
                {
                    // All eight zones of the floor are written unconditionally, so every zones
                    // entry must exist by the time this runs. A blank line separates each written
                    // object.
                    floors[0].zones[i].writeout(sw, version); sw.WriteLine();
                    for (int j = 0; j < floors[0].zones[i].nsurfaces; j++)
                    {
                        floors[0].zones[i].surfaces[j].writeout(sw); sw.WriteLine();
                        for (int k = 0; k < floors[0].zones[i].surfaces[j].nwindows; k++)
                        {
                            floors[0].zones[i].surfaces[j].windows[k].writeout(sw); sw.WriteLine();
                            // shadingcontrols is indexed in step with windows, so control k
                            // belongs to window k. A null entry or a shadingtype of 0 means
                            // nothing extra is written for that window.
                            if (floors[0].zones[i].surfaces[j].shadingcontrols[k] != null && floors[0].zones[i].surfaces[j].shadingcontrols[k].shadingtype != 0)
                            {
                                floors[0].zones[i].surfaces[j].shadingcontrols[k].writeout(sw); sw.WriteLine();
                            }
                        }
                    }
                }
                //write out first floor basement
                if (floors[0].basementflag)
                {
                    // Only floors[0] is checked for a basement. When basementflag is set, the
                    // basement zone is written and then each of its nsurfaces surfaces.
                    floors[0].bsmt.writeout(sw, version);
                    for (int m = 0; m < floors[0].bsmt.nsurfaces; m++)
                    {
                        floors[0].bsmt.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }
                //write out first floor plenums
                if (floors[0].plenum20flag)
                {
                    // The two plenum kinds are checked independently. Whichever flag is set writes
                    // that plenum zone and all of its surfaces after the floor's ordinary zones.
                    floors[0].plenum20.writeout(sw, version);
                    sw.WriteLine();
                    for (int m = 0; m < floors[0].plenum20.nsurfaces; m++)
                    {
                        floors[0].plenum20.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }
                if (floors[0].plenum13flag)
                {
                    floors[0].plenum13.writeout(sw, version);
                    sw.WriteLine();
                    for (int m = 0; m < floors[0].plenum13.nsurfaces; m++)
                    {
                        floors[0].plenum13.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }

            }
            // The second and third floors repeat the first-floor pattern without the basement
            // step, since only floors[0] is ever given one.
            if (nstories >= 2)
            {
                //write out second floor zones, surfaces, windows, and shading controls
                for (int i = 0; i < 8; i++)
                {
                    floors[1].zones[i].writeout(sw, version); sw.WriteLine();
                    for (int j = 0; j < floors[1].zones[i].nsurfaces; j++)
                    {
                        floors[1].zones[i].surfaces[j].writeout(sw); sw.WriteLine();
                        for (int k = 0; k < floors[1].zones[i].surfaces[j].nwindows; k++)
                        {
                            floors[1].zones[i].surfaces[j].windows[k].writeout(sw); sw.WriteLine();
                            if (floors[1].zones[i].surfaces[j].shadingcontrols[k] != null && floors[1].zones[i].surfaces[j].shadingcontrols[k].shadingtype != 0)
                            {
                                floors[1].zones[i].surfaces[j].shadingcontrols[k].writeout(sw); sw.WriteLine();
                            }
                        }
                    }
                }

                //write out second floor plenums
                if (floors[1].plenum20flag)
                {
                    floors[1].plenum20.writeout(sw, version);
                    sw.WriteLine();
                    for (int m = 0; m < floors[1].plenum20.nsurfaces; m++)
                    {
                        floors[1].plenum20.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }
                if (floors[1].plenum13flag)
                {
                    floors[1].plenum13.writeout(sw, version);
                    sw.WriteLine();
                    for (int m = 0; m < floors[1].plenum13.nsurfaces; m++)
                    {
                        floors[1].plenum13.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }
            }
            // For more than three stories only these three floor objects are written. The middle
            // object appears once, and its repeat count was set earlier through midfloormultiply.
            if (nstories >= 3)
            {
                //write out third floor zones, surfaces, windows, and shading controls
                for (int i = 0; i < 8; i++)
                {
                    floors[2].zones[i].writeout(sw, version); sw.WriteLine();
                    for (int j = 0; j < floors[2].zones[i].nsurfaces; j++)
                    {
                        floors[2].zones[i].surfaces[j].writeout(sw); sw.WriteLine();
                        for (int k = 0; k < floors[2].zones[i].surfaces[j].nwindows; k++)
                        {
                            floors[2].zones[i].surfaces[j].windows[k].writeout(sw); sw.WriteLine();
                            if (floors[2].zones[i].surfaces[j].shadingcontrols[k] != null && floors[2].zones[i].surfaces[j].shadingcontrols[k].shadingtype != 0)
                            {
                                floors[2].zones[i].surfaces[j].shadingcontrols[k].writeout(sw); sw.WriteLine();
                            }
                        }
                    }
                }

                //write out third floor plenums
                if (floors[2].plenum20flag)
                {
                    floors[2].plenum20.writeout(sw, version);
                    sw.WriteLine();
                    for (int m = 0; m < floors[2].plenum20.nsurfaces; m++)
                    {
                        floors[2].plenum20.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }
                if (floors[2].plenum13flag)
                {
                    floors[2].plenum13.writeout(sw, version);
                    sw.WriteLine();
                    for (int m = 0; m < floors[2].plenum13.nsurfaces; m++)
                    {
                        floors[2].plenum13.surfaces[m].writeout(sw); sw.WriteLine();
                    }
                }
            }
        }
        //initialize parameters for floor1, floor2, floor
        public void initialize1floor()
        {
            // This must run before initialize2floor and initialize3floor, which build their slots
            // from this one. Calling it again replaces any previous fp[0].
            fp[0] = new lshapefloorparms();
            // Lengths are in metres built from feet. height is 14 ft, 14 × 12 × 0.0254 = 4.2672 m,
            // and ext is 12 ft = 3.6576 m. The plan is 100 by 100 with both ends 50.
            fp[0].length = 100.00; fp[0].width = 100.00; fp[0].height = 14 * 12 * 0.0254; fp[0].ext = 12 * 0.0254 * 12; fp[0].end1 = 50.00; fp[0].end2 = 50.00;
            // The plenum is 3 ft = 0.9144 m and the basement 12 ft = 3.6576 m. These feed the
            // elevations in setuplshapevertices; for example, a second floor above a plenum starts
            // at 4.2672 + 0.9144 = 5.1816 m.
            fp[0].pheight = 12 * 0.0254 * 3; fp[0].bheight = 12 * 0.0254 * 12;
            // There are six facade entries, indexes 0 to 5, each with window height 1.0 and width
            // 0.5.
            for (int i = 0; i < 6; i++) { fp[0].windowheight[i] = 1.00; fp[0].windowwidth[i] = 0.5; }
            // Window counts are one per 10 m of facade, rounded by Convert.ToInt32 to the nearest
            // integer with ties to even. With the defaults, windown[0] = 100 / 10 = 10 and
            // windown[1] = 50 / 10 = 5. A 45 m side would give 4.5 and round to 4.
            fp[0].windown[0] = Convert.ToInt32(fp[0].length / 10.00); fp[0].windown[1] = Convert.ToInt32(fp[0].end1 / 10.00);
            // Facades 2 and 3 are measured as length - end2 and width - end1. With the defaults
            // each is 50 m and gets 5 windows.
            fp[0].windown[2] = Convert.ToInt32((fp[0].length - fp[0].end2) / 10.00); fp[0].windown[3] = Convert.ToInt32((fp[0].width - fp[0].end1) / 10.00);
            // windown[4] uses end2 and windown[5] the full width, giving 5 and 10 windows with the
            // defaults.
            fp[0].windown[4] = Convert.ToInt32(fp[0].end2 / 10.00); fp[0].windown[5] = Convert.ToInt32(fp[0].width / 10.00);
        }
        /// <summary>
        /// Fills fp[1] from fp[0] only for two or more stories, so initialize1floor must run first.
        /// With fewer stories fp[1] keeps its previous value, which is null on a fresh object.
        /// </summary>
        public void initialize2floor()
        {

            if (nstories >= 2)
            {
                Equateclass eqc = new Equateclass();
                fp[1] = eqc.equatelfloorparms(fp[0]);
            }
        }
        /// <summary>
        /// Fills fp[2] from fp[1] for three or more stories, so it depends on initialize2floor
        /// having run. In taller buildings fp[2] describes the top floor object.
        /// </summary>
        public void initialize3floor()
        {
            if (nstories >= 3)
            {
                Equateclass eqc = new Equateclass();
                fp[2] = eqc.equatelfloorparms(fp[1]);
            }
        }
        // Setup Parameters for the L-Shape Building
        public void setuplshapebuilding()
        {
            //one story building setup
            if (nstories == 1)
            {
                // One story, so the single floor is both bottom and top. The fifth setparameters
                // argument is 2 with the plenum height when returnplenum is set, and 0 with 0.00
                // otherwise. The seventh argument adds the basement.
                floors[0] = new Lshapefloorwithplenum();
                if (returnplenum && basmenttrue)
                {
                    // Arguments follow fp's fields in this order: length, width, height, ext,
                    // plenum code, plenum height, basement flag, basement height, end1, end2.
                    // Every call in this method uses the same order.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    // Names must be assigned before any surfacename is read, because the pairing
                    // arrays below copy the names set here.
                    floors[0].setupnomenclature("Level_1");
                    string[] belowplenum = new string[8]; string[] abovebasement = new string[8];
                    // Basement surfaces 6 to 13 are paired in order with surface 5 of zones 0 to
                    // 7. floors[0].definebelow receives the basement names, and
                    // defineabovebasement receives the zone names.
                    for (int i = 0; i < 8; i++) { belowplenum[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowplenum); floors[0].defineabovebasement(abovebasement);
                }
                else if (basmenttrue && !returnplenum)
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[0].setupnomenclature("Level_1");
                    string[] belowroof = new string[8]; string[] abovebasement = new string[8];
                    for (int i = 0; i < 8; i++) { belowroof[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowroof); floors[0].defineabovebasement(abovebasement);
                    // Without a plenum, the top of this floor is closed by aboveroof; the plenum
                    // branches leave that side to the plenum.
                    floors[0].aboveroof();
                }//end basement true no plenum
                else if (!basmenttrue && returnplenum)//no basement
                {
                    // With no basement, the flag is false and the height is 0.00, and no pairing
                    // arrays are built because nothing lies below.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[0].setupnomenclature("Level_1");
                }
                //no basement below, no plenum above
                else
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[0].setupnomenclature("Level_1");
                    floors[0].aboveroof();
                }
            }
            else if (nstories == 2)
            {
                // Two stories. Both floors are created before branching, so the pairing code can
                // read names across them.
                floors[0] = new Lshapefloorwithplenum(); floors[1] = new Lshapefloorwithplenum();
                //first floor properties
                //basement true, return plenum true
                if (basmenttrue && returnplenum)
                {
                    // The lower floor gets plenum code 1 and the upper gets code 2. The lower
                    // floor's plenum20 surfaces are then paired with the upper floor's zones.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[0].setupnomenclature("Level_1");
                    string[] belowplenum = new string[8]; string[] abovebasement = new string[8];
                    for (int i = 0; i < 8; i++) { belowplenum[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowplenum); floors[0].defineabovebasement(abovebasement);
                    floors[1].setupnomenclature("Level_2");
                    //from above second floor
                    string[] abovefloorthree = new string[8]; string[] belowplenumsecond = new string[8];
                    // Surface 5 of each upper zone is paired with plenum20 surfaces 6 to 13 of the
                    // floor below. floors[0].defineaboveplenum gets the upper names and
                    // floors[1].definebelow gets the plenum names. floors[1] must already be
                    // named, which the call just above does.
                    for (int i = 0; i < 8; i++) { abovefloorthree[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowplenumsecond[i] = floors[0].plenum20.surfaces[i + 6].surfacename; }
                    floors[0].defineaboveplenum(abovefloorthree); floors[1].definebelow(belowplenumsecond);
                }//end basement true, plenum true
                else if (basmenttrue && !returnplenum)
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.00, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[0].setupnomenclature("Level_1");
                    string[] belowroof = new string[8]; string[] abovebasement = new string[8];
                    for (int i = 0; i < 8; i++) { belowroof[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowroof); floors[0].defineabovebasement(abovebasement);
                    floors[1].setupnomenclature("Level_2");
                    //from above second floor
                    string[] abovefloorthree = new string[8]; string[] belowfloorone = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloorthree[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    // Without a plenum the floors touch directly: surface 4 of each lower zone
                    // faces surface 5 of the same zone index on the floor above. The names are
                    // exchanged through defineabove and definebelow.
                    for (int i = 0; i < 8; i++) { belowfloorone[i] = floors[0].zones[i].surfaces[4].surfacename; }
                    floors[0].defineabove(abovefloorthree); floors[1].definebelow(belowfloorone);
                    floors[1].aboveroof();
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    // Same plenum codes and plenum20 pairing as the basement case, without the
                    // basement naming and pairing.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[0].setupnomenclature("Level_1");
                    floors[1].setupnomenclature("Level_2");
                    //from above second floor
                    string[] abovefloorthree = new string[8]; string[] belowplenumsecond = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloorthree[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowplenumsecond[i] = floors[0].plenum20.surfaces[i + 6].surfacename; }
                    floors[0].defineaboveplenum(abovefloorthree); floors[1].definebelow(belowplenumsecond);
                }
                else
                {
                    // Neither basement nor plenum, so only the direct surface 4 to surface 5 link
                    // between the two floors is made, and the upper floor is roofed.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.00, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[0].setupnomenclature("Level_1"); floors[1].setupnomenclature("Level_2");
                    //from above second floor
                    string[] abovefloorthree = new string[8]; string[] belowfloorone = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloorthree[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowfloorone[i] = floors[0].zones[i].surfaces[4].surfacename; }
                    floors[0].defineabove(abovefloorthree); floors[1].definebelow(belowfloorone);
                    floors[1].aboveroof();
                }
            }
            else if (nstories == 3)
            {
                // Three stories. Every branch links floors 0–1 and floors 1–2 pairwise, using
                // either plenum20 surfaces or direct zone surfaces.
                floors[0] = new Lshapefloorwithplenum(); floors[1] = new Lshapefloorwithplenum(); floors[2] = new Lshapefloorwithplenum();
                //first floor properties
                //basement true, return plenum true
                if (basmenttrue && returnplenum)
                {
                    // Floors 0 and 1 get plenum code 1, so each has a plenum20 whose surfaces 6 to
                    // 13 face the next floor. Floor 2 gets code 2.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 1, fp[1].pheight, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.00, fp[2].end1, fp[2].end2);
                    string[] belowfloorone = new string[8]; string[] abovebasement = new string[8];
                    floors[0].setupnomenclature("Level_1"); floors[1].setupnomenclature("Level_2"); floors[2].setupnomenclature("Level_3");
                    for (int i = 0; i < 8; i++) { belowfloorone[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowfloorone); floors[0].defineabovebasement(abovebasement);
                    string[] abovefloor1 = new string[8]; string[] belowplenum1 = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloor1[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    // Floor 0's plenum sits under floor 1, and floor 1's plenum under floor 2.
                    // Each link copies the upper zones' surface 5 names and the lower plenum's
                    // surfaces 6 to 13.
                    for (int i = 0; i < 8; i++) { belowplenum1[i] = floors[0].plenum20.surfaces[i + 6].surfacename; }
                    floors[0].defineaboveplenum(abovefloor1); floors[1].definebelow(belowplenum1);
                    string[] abovefloor13 = new string[8]; string[] belowplenum13 = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloor13[i] = floors[2].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowplenum13[i] = floors[1].plenum20.surfaces[i + 6].surfacename; }
                    floors[1].defineaboveplenum(abovefloor13); floors[2].definebelow(belowplenum13);
                }//end basement true, plenum true
                else if (basmenttrue && !returnplenum)
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.00, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.00, false, 0.00, fp[2].end1, fp[2].end2);
                    //first floor
                    string[] belowroof = new string[8]; string[] abovebasement = new string[8];
                    floors[0].setupnomenclature("Level_1");
                    for (int i = 0; i < 8; i++) { belowroof[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowroof); floors[0].defineabovebasement(abovebasement);
                    floors[1].setupnomenclature("Level_2");
                    string[] abovefloor2 = new string[8]; string[] belowfloor1 = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloor2[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    // The two direct links use the same surface 4 to surface 5 rule as the
                    // two-story case, applied to floors 0–1 and then 1–2. Only floor 2 gets
                    // aboveroof.
                    for (int i = 0; i < 8; i++) { belowfloor1[i] = floors[0].zones[i].surfaces[4].surfacename; }
                    floors[0].defineabove(abovefloor2); floors[1].definebelow(belowfloor1);
                    floors[2].setupnomenclature("Level_3");
                    string[] abovefloor3 = new string[8]; string[] belowfloor2 = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloor3[i] = floors[2].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowfloor2[i] = floors[1].zones[i].surfaces[4].surfacename; }
                    floors[1].defineabove(abovefloor3); floors[2].definebelow(belowfloor2);
                    floors[2].aboveroof();
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    // No basement, with plenum: the codes are 1, 1, 2 as with a basement, and the
                    // same two plenum20 links follow.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 1, fp[0].pheight, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 1, fp[1].pheight, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.00, fp[2].end1, fp[2].end2);
                    floors[0].setupnomenclature("Level_1"); floors[1].setupnomenclature("Level_2"); floors[2].setupnomenclature("Level_3");
                    string[] abovefloor13 = new string[8]; string[] belowplenum13 = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloor13[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowplenum13[i] = floors[0].plenum20.surfaces[i + 6].surfacename; }
                    floors[0].defineaboveplenum(abovefloor13); floors[1].definebelow(belowplenum13);
                    string[] abovefloor23 = new string[8]; string[] belowplenum23 = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloor23[i] = floors[2].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowplenum23[i] = floors[1].plenum20.surfaces[i + 6].surfacename; }
                    floors[1].defineaboveplenum(abovefloor23); floors[2].definebelow(belowplenum23);
                }//end basement false, plenum true
                else
                {
                    // No basement and no plenum: two direct links and a roof on floor 2.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.00, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.00, false, 0.00, fp[2].end1, fp[2].end2);
                    floors[0].setupnomenclature("Level_1"); floors[1].setupnomenclature("Level_2"); floors[2].setupnomenclature("Level_3");
                    string[] abovefloorone = new string[8]; string[] belowfloortwo = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloorone[i] = floors[1].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowfloortwo[i] = floors[0].zones[i].surfaces[4].surfacename; }
                    floors[0].defineabove(abovefloorone); floors[1].definebelow(belowfloortwo);
                    string[] abovefloortwo = new string[8]; string[] belowfloorthree = new string[8];
                    for (int i = 0; i < 8; i++) { abovefloortwo[i] = floors[2].zones[i].surfaces[5].surfacename; }
                    for (int i = 0; i < 8; i++) { belowfloorthree[i] = floors[1].zones[i].surfaces[4].surfacename; }
                    floors[1].defineabove(abovefloortwo); floors[2].definebelow(belowfloorthree);
                    floors[2].aboveroof();
                }
            }
            else if (nstories > 3)
            {
                // More than three stories: only three objects are created, named Level_Bottom,
                // Level_Middle and Level_Top. Between them, links are made through
                // aboveabstractplenum or aboveabstractnoplenum on the lower floor and
                // belowabstract on the upper floor, not by copying surface names.
                floors[0] = new Lshapefloorwithplenum(); floors[1] = new Lshapefloorwithplenum(); floors[2] = new Lshapefloorwithplenum();
                //first floor properties
                //basement true, return plenum true
                if (basmenttrue && returnplenum)
                {
                    // All three floors get plenum code 2 here, unlike the one- to three-story
                    // builds, where lower floors get 1.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.00, fp[2].end1, fp[2].end2);
                    floors[0].setupnomenclature("Level_Bottom"); floors[1].setupnomenclature("Level_Middle"); floors[2].setupnomenclature("Level_Top");
                    string[] belowfloorone = new string[8]; string[] abovebasement = new string[8];
                    for (int i = 0; i < 8; i++) { belowfloorone[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowfloorone); floors[0].defineabovebasement(abovebasement);
                    floors[0].aboveabstractplenum();
                    floors[1].belowabstract(); floors[1].aboveabstractplenum();
                    floors[2].belowabstract();
                    // The middle object stands for every story between bottom and top, so it
                    // receives nstories - 2; a five-story building passes 3.
                    floors[1].midfloormultiply(nstories - 2);
                }//end basement true, plenum true
                else if (basmenttrue && !returnplenum)
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, true, fp[0].bheight, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.00, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.00, false, 0.00, fp[2].end1, fp[2].end2);
                    //first floor
                    string[] belowroof = new string[8]; string[] abovebasement = new string[8];
                    // The bottom floor's basement is still paired by surface name as in the
                    // smaller buildings; only the links between bottom, middle and top use the
                    // abstract calls.
                    floors[0].setupnomenclature("Level_Bottom");
                    for (int i = 0; i < 8; i++) { belowroof[i] = floors[0].bsmt.surfaces[i + 6].surfacename; }
                    for (int i = 0; i < 8; i++) { abovebasement[i] = floors[0].zones[i].surfaces[5].surfacename; }
                    floors[0].definebelow(belowroof); floors[0].defineabovebasement(abovebasement);
                    floors[1].setupnomenclature("Level_Middle");
                    floors[0].aboveabstractnoplenum();
                    floors[1].belowabstract();
                    floors[2].setupnomenclature("Level_Top");
                    floors[1].aboveabstractnoplenum();
                    floors[2].belowabstract();
                    floors[1].midfloormultiply(nstories - 2);
                    floors[2].aboveroof();
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    // As with a basement, all three objects get plenum code 2 and are connected
                    // only through the abstract calls.
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 2, fp[0].pheight, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 2, fp[1].pheight, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 2, fp[2].pheight, false, 0.00, fp[2].end1, fp[2].end2);
                    floors[0].setupnomenclature("Level_Bottom"); floors[1].setupnomenclature("Level_Middle"); floors[2].setupnomenclature("Level_Top");
                    floors[0].aboveabstractplenum();
                    floors[1].belowabstract(); floors[1].aboveabstractplenum();
                    floors[2].belowabstract();
                    floors[1].midfloormultiply(nstories - 2);
                }//end basement false, plenum true
                else
                {
                    floors[0].setparameters(fp[0].length, fp[0].width, fp[0].height, fp[0].ext, 0, 0.00, false, 0.00, fp[0].end1, fp[0].end2);
                    floors[1].setparameters(fp[1].length, fp[1].width, fp[1].height, fp[1].ext, 0, 0.00, false, 0.00, fp[1].end1, fp[1].end2);
                    floors[2].setparameters(fp[2].length, fp[2].width, fp[2].height, fp[2].ext, 0, 0.00, false, 0.00, fp[2].end1, fp[2].end2);
                    floors[0].setupnomenclature("Level_Bottom"); floors[1].setupnomenclature("Level_Middle"); floors[2].setupnomenclature("Level_Top");
                    floors[0].aboveabstractnoplenum();
                    floors[1].belowabstract(); floors[1].aboveabstractnoplenum();
                    floors[2].belowabstract();
                    floors[1].midfloormultiply(nstories - 2);
                    floors[2].aboveroof();
                }
            }

        }
        /// <summary>
        /// Gives every window on surface 3 of zones 0 to 5 of the first floor a new default control
        /// object, replacing whatever was there. Upper floors and zones 6 and 7 are not touched,
        /// and nwindows must already be set.
        /// </summary>
        public void initializelshapeshadings()
        {
            if (nstories >= 1)
            {
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[0].zones[i].surfaces[3].nwindows; j++)
                        floors[0].zones[i].surfaces[3].shadingcontrols[j] = new epwindowpropertyshadingcontrol();
                }
            }
        }
        /// <summary>
        /// Copies per-zone shading controls from fzscin onto every window on surface 3 of zones 0
        /// to 5. Floor f reads entry 6f + i, so the input needs 6, 12 or 18 entries for one, two,
        /// or three or more stories.
        /// </summary>
        public void setuplshapeshadings(lshapeshadingcontrols fzscin)
        {
            Equateclass eqc = new Equateclass();
            //instantiate shading controls - dependent on how many will be attached
            if (nstories >= 1)
            {
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[0].zones[i].surfaces[3].nwindows; j++)
                    {
                        // An input entry that is null or has shadingtype 0 leaves the window's
                        // existing control in place. Windows prepared by initializelshapeshadings
                        // therefore keep their default objects.
                        if (fzscin.shadingcontrols[i] != null && fzscin.shadingcontrols[i].shadingtype != 0)
                        {
                            floors[0].zones[i].surfaces[3].shadingcontrols[j] = new epwindowpropertyshadingcontrol();
                            floors[0].zones[i].surfaces[3].shadingcontrols[j] = eqc.equatewindowshadingcontrol(fzscin.shadingcontrols[i]);
                            StringBuilder sb = new StringBuilder();
                            // The control is named after its window, so a window named Zone1_W3
                            // yields "Zone1_W3 Shading Control". The window's shadingcontrol field
                            // is set to the same string, so the two refer to each other by name.
                            sb.Append(floors[0].zones[i].surfaces[3].windows[j].name); sb.Append(" "); sb.Append("Shading Control");
                            floors[0].zones[i].surfaces[3].shadingcontrols[j].name = sb.ToString();
                            floors[0].zones[i].surfaces[3].windows[j].shadingcontrol = floors[0].zones[i].surfaces[3].shadingcontrols[j].name;
                        }
                    }
                }
            }
            if (nstories >= 2)
            {
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[1].zones[i].surfaces[3].nwindows; j++)
                    {
                        // The second floor, or the middle object of a taller building, uses input
                        // entries 6 to 11, one per zone.
                        if (fzscin.shadingcontrols[i + 6] != null && fzscin.shadingcontrols[i + 6].shadingtype != 0)
                        {
                            floors[1].zones[i].surfaces[3].shadingcontrols[j] = new epwindowpropertyshadingcontrol();
                            // Floors 2 and 3 also store a copy, so each window's name assignment
                            // below names its own control and does not touch the input object.
                            floors[1].zones[i].surfaces[3].shadingcontrols[j] = eqc.equatewindowshadingcontrol(fzscin.shadingcontrols[i + 6]);
                            StringBuilder sb = new StringBuilder();
                            sb.Append(floors[1].zones[i].surfaces[3].windows[j].name); sb.Append(" "); sb.Append("Shading Control");
                            floors[1].zones[i].surfaces[3].shadingcontrols[j].name = sb.ToString();
                            floors[1].zones[i].surfaces[3].windows[j].shadingcontrol = floors[1].zones[i].surfaces[3].shadingcontrols[j].name;
                        }
                    }
                }
            }
            if (nstories >= 3)
            {
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[2].zones[i].surfaces[3].nwindows; j++)
                    {
                        // The third floor, or the top object of a taller building, uses input
                        // entries 12 to 17.
                        if (fzscin.shadingcontrols[i + 12] != null && fzscin.shadingcontrols[i + 12].shadingtype != 0)
                        {
                            floors[2].zones[i].surfaces[3].shadingcontrols[j] = new epwindowpropertyshadingcontrol();
                            floors[2].zones[i].surfaces[3].shadingcontrols[j] = eqc.equatewindowshadingcontrol(fzscin.shadingcontrols[i + 12]);
                            StringBuilder sb = new StringBuilder();
                            sb.Append(floors[2].zones[i].surfaces[3].windows[j].name); sb.Append(" "); sb.Append("Shading Control");
                            floors[2].zones[i].surfaces[3].shadingcontrols[j].name = sb.ToString();
                            floors[2].zones[i].surfaces[3].windows[j].shadingcontrol = floors[2].zones[i].surfaces[3].shadingcontrols[j].name;
                        }
                    }
                }
            }
        }
        //Setup Constructions for Building
        public void setuplshapeconstructions(fivezoneconstructiontypes constructionnames, lshapewindowconstructions windownames)
        {
            //Setup Construction names for the first floor
            if (nstories >= 1)
            {
                // Zones 0 to 5 take construction [0] on surfaces 0 to 2 and [1] on surface 3, the
                // surface whose windows are set below. Zones 6 and 7 take [0] on surfaces 0 to 3,
                // so no surface of theirs gets [1].
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 3; j++)
                        floors[0].zones[i].surfaces[j].constructionname = constructionnames.Floor1constructions[0];
                }
                for (int j = 0; j < 4; j++)
                {
                    floors[0].zones[6].surfaces[j].constructionname = constructionnames.Floor1constructions[0];
                    floors[0].zones[7].surfaces[j].constructionname = constructionnames.Floor1constructions[0];
                }
                for (int i = 0; i < 6; i++)
                    floors[0].zones[i].surfaces[3].constructionname = constructionnames.Floor1constructions[1];
                // Surfaces 4 and 5 exist on all eight zones and take [2] and [3]. Without plenums
                // these are the surfaces paired between floors, so one floor's [2] faces the next
                // floor's [3].
                for (int i = 0; i < 8; i++)
                    floors[0].zones[i].surfaces[4].constructionname = constructionnames.Floor1constructions[2];
                for (int i = 0; i < 8; i++)
                    floors[0].zones[i].surfaces[5].constructionname = constructionnames.Floor1constructions[3];
                // The basement is addressed as 15 surfaces. Surfaces 0 to 5 take [0], 6 to 13 (the
                // ones paired with the first floor) take [1], and 14 takes [2].
                if (floors[0].basementflag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[0].bsmt.surfaces[i].constructionname = constructionnames.Bsmtconstructions[0];
                    for (int i = 6; i < 14; i++)
                        floors[0].bsmt.surfaces[i].constructionname = constructionnames.Bsmtconstructions[1];
                    floors[0].bsmt.surfaces[14].constructionname = constructionnames.Bsmtconstructions[2];
                }
                // plenum13 is addressed as 15 surfaces (0–5, 6, 7–14), while plenum20 is addressed
                // as 22 (0–5, 6–13, 14–21). Both draw on the same three Plenum1constructions
                // entries.
                if (floors[0].plenum13flag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[0].plenum13.surfaces[i].constructionname = constructionnames.Plenum1constructions[0];
                    floors[0].plenum13.surfaces[6].constructionname = constructionnames.Plenum1constructions[1];
                    for (int i = 7; i < 15; i++)
                        floors[0].plenum13.surfaces[i].constructionname = constructionnames.Plenum1constructions[2];
                }
                if (floors[0].plenum20flag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[0].plenum20.surfaces[i].constructionname = constructionnames.Plenum1constructions[0];
                    for (int i = 6; i < 14; i++)
                        floors[0].plenum20.surfaces[i].constructionname = constructionnames.Plenum1constructions[1];
                    for (int i = 14; i < 22; i++)
                        floors[0].plenum20.surfaces[i].constructionname = constructionnames.Plenum1constructions[2];
                }
                // Window constructions are chosen per zone, not per window: every window on zone
                // i's surface 3 gets Floor1windows[i], so each window array needs six entries.
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[0].zones[i].surfaces[3].nwindows; j++)
                        floors[0].zones[i].surfaces[3].windows[j].constructionname = windownames.Floor1windows[i];
                }
            }
            //Second Floor
            if (nstories >= 2)
            {
                // The second and third floors repeat the same surface-to-index mapping with the
                // Floor2/Plenum2 and Floor3/Plenum3 names. In taller buildings the middle object
                // takes the Floor2 set and the top object the Floor3 set.
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 3; j++)
                        floors[1].zones[i].surfaces[j].constructionname = constructionnames.Floor2constructions[0];
                }
                for (int j = 0; j < 4; j++)
                {
                    floors[1].zones[6].surfaces[j].constructionname = constructionnames.Floor2constructions[0];
                    floors[1].zones[7].surfaces[j].constructionname = constructionnames.Floor2constructions[0];
                }
                for (int i = 0; i < 6; i++)
                    floors[1].zones[i].surfaces[3].constructionname = constructionnames.Floor2constructions[1];
                for (int i = 0; i < 8; i++)
                    floors[1].zones[i].surfaces[4].constructionname = constructionnames.Floor2constructions[2];
                for (int i = 0; i < 8; i++)
                    floors[1].zones[i].surfaces[5].constructionname = constructionnames.Floor2constructions[3];
                if (floors[1].plenum13flag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[1].plenum13.surfaces[i].constructionname = constructionnames.Plenum2constructions[0];
                    floors[1].plenum13.surfaces[6].constructionname = constructionnames.Plenum2constructions[1];
                    for (int i = 7; i < 15; i++)
                        floors[1].plenum13.surfaces[i].constructionname = constructionnames.Plenum2constructions[2];
                }
                if (floors[1].plenum20flag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[1].plenum20.surfaces[i].constructionname = constructionnames.Plenum2constructions[0];
                    for (int i = 6; i < 14; i++)
                        floors[1].plenum20.surfaces[i].constructionname = constructionnames.Plenum2constructions[1];
                    for (int i = 14; i < 22; i++)
                        floors[1].plenum20.surfaces[i].constructionname = constructionnames.Plenum2constructions[2];
                }
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[1].zones[i].surfaces[3].nwindows; j++)
                        floors[1].zones[i].surfaces[3].windows[j].constructionname = windownames.Floor2windows[i];
                }
            }
            //setup construction names for 3rd floor
            if (nstories >= 3)
            {
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 3; j++)
                        floors[2].zones[i].surfaces[j].constructionname = constructionnames.Floor3constructions[0];
                }
                for (int j = 0; j < 4; j++)
                {
                    floors[2].zones[6].surfaces[j].constructionname = constructionnames.Floor3constructions[0];
                    floors[2].zones[7].surfaces[j].constructionname = constructionnames.Floor3constructions[0];
                }
                for (int i = 0; i < 6; i++)
                    floors[2].zones[i].surfaces[3].constructionname = constructionnames.Floor3constructions[1];
                for (int i = 0; i < 8; i++)
                    floors[2].zones[i].surfaces[4].constructionname = constructionnames.Floor3constructions[2];
                for (int i = 0; i < 8; i++)
                    floors[2].zones[i].surfaces[5].constructionname = constructionnames.Floor3constructions[3];
                if (floors[2].plenum13flag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[2].plenum13.surfaces[i].constructionname = constructionnames.Plenum3constructions[0];
                    floors[2].plenum13.surfaces[6].constructionname = constructionnames.Plenum3constructions[1];
                    for (int i = 7; i < 15; i++)
                        floors[2].plenum13.surfaces[i].constructionname = constructionnames.Plenum3constructions[2];
                }
                if (floors[2].plenum20flag)
                {
                    for (int i = 0; i < 6; i++)
                        floors[2].plenum20.surfaces[i].constructionname = constructionnames.Plenum3constructions[0];
                    for (int i = 6; i < 14; i++)
                        floors[2].plenum20.surfaces[i].constructionname = constructionnames.Plenum3constructions[1];
                    for (int i = 14; i < 22; i++)
                        floors[2].plenum20.surfaces[i].constructionname = constructionnames.Plenum3constructions[2];
                }
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < floors[2].zones[i].surfaces[3].nwindows; j++)
                        floors[2].zones[i].surfaces[3].windows[j].constructionname = windownames.Floor3windows[i];
                }
            }
        }
        //Setup Vertices for all surfaces in the building
        public void setuplshapevertices()
        {
            //if first floor is the only floor
            if (nstories == 1)
            {
                //basement true, return plenum true
                if (basmenttrue && returnplenum)//fzf0 basement, plenum
                {
                    // The fifth setupvertices argument is the floor's base elevation; the first
                    // floor starts at 0.00 in every branch.
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    // On a one-story build the plenum sits directly on the zone, at z = height,
                    // which is 4.2672 m with the defaults.
                    floors[0].setupplenum13vertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);//roof
                    // The basement base is placed at -bheight, so its top meets the first floor at
                    // 0; with the defaults it spans -3.6576 to 0.
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                }//end basement true, plenum true
                else if (basmenttrue && !returnplenum)//fzf0 basement
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupplenum13vertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);//roof
                }//end basement false plenum true
                else
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                }
                // Windows take the same base elevation as their floor, 0.00 here, and are laid out
                // from windown and the facade dimensions.
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.00, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2);
            }
            else if (nstories == 2)
            {
                //first floor , basement
                if (basmenttrue && returnplenum)//fzf0 basement, plenum
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);//roof
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                    // The second floor starts above the first floor and its plenum, at 4.2672 +
                    // 0.9144 = 5.1816 m with the defaults. The lower plenum uses
                    // setupplenumvertices and the top one uses setupplenum13vertices, matching
                    // plenum codes 1 and 2.
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].pheight + fp[0].height, fp[1].end1, fp[1].end2); ;//middle floor
                    // With the defaults the top plenum's base is 4.2672 + 4.2672 + 0.9144 = 9.4488
                    // m.
                    floors[1].setupplenum13vertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, fp[0].height + fp[1].height + fp[1].pheight, fp[1].end1, fp[1].end2);

                }//end basement true, plenum true
                else if (basmenttrue && !returnplenum)//fzf0 basement
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                    // Without a plenum, the second floor sits directly on the first at
                    // fp[0].height.
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2); //middle floor
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);//roof
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].pheight + fp[0].height, fp[1].end1, fp[1].end2); ;//middle floor
                    floors[1].setupplenum13vertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, (fp[0].height + fp[1].height + fp[0].pheight), fp[1].end1, fp[1].end2);
                }//end basement false plenum true
                else
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[1].height, fp[1].end1, fp[0].end2); //middle floor
                }
                // Window bases repeat the floor bases chosen above: 0 for the first floor, and
                // fp[0].height for the second, plus fp[0].pheight when there is a plenum.
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.00, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2);
                //setup windows
                if (returnplenum)
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height + fp[0].pheight, fp[1].length, fp[1].width, fp[1].height, fp[1].end1, fp[1].end2);
                else
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height, fp[1].length, fp[1].width, fp[1].height, fp[1].end1, fp[1].end2);
            }
            else if (nstories == 3)
            {
                if (basmenttrue && returnplenum)//fzf0 basement, plenum
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);//roof
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].pheight + fp[0].height, fp[1].end1, fp[1].end2);//middle floor
                    floors[1].setupplenumvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, (fp[0].height + fp[1].height + fp[0].pheight), fp[1].end1, fp[1].end2);
                    // The third floor's base stacks both lower floors and both plenums, 2 × 4.2672
                    // + 2 × 0.9144 = 10.3632 m with the defaults. Its plenum starts 4.2672 m
                    // higher, at 14.6304 m.
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, fp[0].pheight + fp[1].pheight + fp[0].height + fp[1].height, fp[1].end1, fp[1].end2);//middle floor
                    floors[2].setupplenum13vertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, (fp[0].pheight + fp[1].pheight + fp[0].height + fp[1].height + fp[2].height), fp[2].end1, fp[2].end2);
                }//end basement true, plenum true
                else if (basmenttrue && !returnplenum)//fzf0 basement
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2); //third floor
                    // Without plenums the floors stack by zone height alone, at 0, 4.2672 and
                    // 8.5344 m with the defaults.
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, fp[0].height + fp[1].height, fp[2].end1, fp[2].end2);//fourth floor
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//middle floor
                    floors[0].setupplenumvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);//roof
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height + fp[0].pheight, fp[1].end1, fp[1].end2); //third floor
                    floors[1].setupplenumvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, fp[0].height + fp[1].height + fp[0].pheight, fp[1].end1, fp[1].end2);//third floor
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, (fp[0].height + fp[1].height + fp[0].pheight + fp[1].pheight), fp[2].end1, fp[2].end2);//fourth floor
                    floors[2].setupplenum13vertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, fp[0].height + fp[1].height + fp[2].height + fp[0].pheight + fp[1].pheight, fp[2].end1, fp[2].end2);
                }//end basement false plenum true
                else
                {
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//zone0
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, fp[0].height, fp[1].end1, fp[1].end2); //zone1
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, fp[0].height + fp[1].height, fp[2].end1, fp[2].end2);//zone2
                }
                // Window bases mirror the floor bases of the branch taken; plenum heights are
                // added only when returnplenum is set.
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.00, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2);
                //setup windows
                if (returnplenum)
                {
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height + fp[0].pheight, fp[1].length, fp[1].width, fp[1].height, fp[1].end1, fp[1].end2);
                    floors[2].setupwindows(fp[2].windown, fp[2].windowheight, fp[2].windowwidth, fp[0].height + fp[1].height + fp[0].pheight + fp[1].pheight, fp[2].length, fp[2].width, fp[2].height, fp[2].end1, fp[2].end2);
                }
                else
                {
                    floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, fp[0].height, fp[1].length, fp[1].width, fp[1].height, fp[1].end1, fp[1].end2);
                    floors[2].setupwindows(fp[2].windown, fp[2].windowheight, fp[2].windowwidth, fp[0].height + fp[1].height, fp[2].length, fp[2].width, fp[2].height, fp[2].end1, fp[2].end2);
                    //third floor windows, fourth floor windows
                }
            }
            else if (nstories > 3)
            {
                // Three objects stand for the whole stack. floors[1] is placed fourthpos - 1
                // typical stories above the top of the first floor (h1, with its plenum at h2),
                // and floors[2] at the top (h3, with its plenum at h4).
                int fourthpos;
                double h1, h2, h3, h4;
                if (basmenttrue && returnplenum)
                {
                    // (nstories - 2) / 2 is integer division done before the conversion to double.
                    // Five stories give (5 - 2) / 2 = 1 and six give 2, and fourthpos takes that
                    // value.
                    fourthpos = Convert.ToInt32(Math.Ceiling(Convert.ToDouble((nstories - 2) / 2)));
                    // h1 adds fourthpos - 1 typical stories of pheight + height above the first
                    // floor and its plenum. With the defaults, five stories give 0 × 5.1816 +
                    // 5.1816 = 5.1816 m and six give 10.3632 m.
                    h1 = (fourthpos - 1) * ((fp[1].pheight + fp[1].height)) + (fp[0].pheight + fp[0].height);
                    h2 = h1 + fp[1].height;
                    // h3 stacks nstories - 2 typical stories above the first floor and its plenum.
                    // Five stories with the defaults give 3 × 5.1816 + 5.1816 = 20.7264 m, and h4
                    // = 20.7264 + 4.2672 = 24.9936 m.
                    h3 = (nstories - 2) * (fp[1].pheight + fp[1].height) + fp[0].pheight + fp[0].height;
                    h4 = h3 + fp[2].height;
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//zone0
                    floors[0].setupplenum13vertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, h1, fp[1].end1, fp[1].end2); //middle floor
                    floors[1].setupplenum13vertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, h2, fp[1].end1, fp[1].end2);
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, h3, fp[2].end1, fp[2].end2);//zone2
                    floors[2].setupplenum13vertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, h4, fp[2].end1, fp[2].end2);
                }//end basement true plenum true
                else if (basmenttrue && !returnplenum)
                {
                    fourthpos = Convert.ToInt32(Math.Ceiling(Convert.ToDouble((nstories - 2) / 2)));
                    // Without plenums only zone heights stack. Five stories with the defaults give
                    // h1 = 4.2672 m and h3 = 3 × 4.2672 + 4.2672 = 17.0688 m.
                    h1 = (fourthpos - 1) * (fp[1].height) + fp[0].height;
                    h3 = (nstories - 2) * (fp[1].height) + fp[0].height;
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//zone0
                    floors[0].setupbasementvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].bheight, fp[0].bheight * -1.00, fp[0].end1, fp[0].end2);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, h1, fp[1].end1, fp[1].end2); //middle floor
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, h3, fp[2].end1, fp[2].end2);//zone2
                }//end basement true, plenum false
                else if (!basmenttrue && returnplenum)
                {
                    fourthpos = Convert.ToInt32(Math.Ceiling(Convert.ToDouble((nstories - 2) / 2)));
                    h1 = (fourthpos - 1) * ((fp[1].pheight + fp[1].height)) + fp[0].height + fp[0].pheight;
                    h2 = h1 + fp[1].height;
                    h3 = (nstories - 2) * (fp[1].pheight + fp[1].height) + fp[0].pheight + fp[1].height;
                    h4 = h3 + fp[2].height;
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//zone0
                    floors[0].setupplenum13vertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].pheight, fp[0].height, fp[0].end1, fp[0].end2);
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, h1, fp[1].end1, fp[1].end2); //middle floor
                    floors[1].setupplenum13vertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].pheight, h2, fp[1].end1, fp[1].end2);//zone2
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, h3, fp[2].end1, fp[2].end2);//zone1
                    floors[2].setupplenum13vertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].pheight, h4, fp[2].end1, fp[2].end2);
                }//end basement false plenum true
                else
                {
                    fourthpos = Convert.ToInt32(Math.Ceiling(Convert.ToDouble((nstories - 2) / 2)));
                    h1 = (fourthpos - 1) * (fp[1].height) + fp[0].height;
                    h3 = (nstories - 2) * (fp[1].height) + fp[0].height;
                    floors[0].setupvertices(fp[0].length, fp[0].width, fp[0].ext, fp[0].height, 0.00, fp[0].end1, fp[0].end2);//zone0
                    floors[1].setupvertices(fp[1].length, fp[1].width, fp[1].ext, fp[1].height, h1, fp[1].end1, fp[1].end2); //middle floor
                    floors[2].setupvertices(fp[2].length, fp[2].width, fp[2].ext, fp[2].height, h3, fp[2].end1, fp[2].end2);//zone2
                }
                // Every branch assigns h1 and h3 because the windows of the middle and top objects
                // use them as base elevations; h2 and h4 serve only the plenum vertices.
                floors[0].setupwindows(fp[0].windown, fp[0].windowheight, fp[0].windowwidth, 0.00, fp[0].length, fp[0].width, fp[0].height, fp[0].end1, fp[0].end2);
                floors[1].setupwindows(fp[1].windown, fp[1].windowheight, fp[1].windowwidth, h1, fp[1].length, fp[1].width, fp[1].height, fp[1].end1, fp[1].end2);
                floors[2].setupwindows(fp[2].windown, fp[2].windowheight, fp[2].windowwidth, h3, fp[2].length, fp[2].width, fp[2].height, fp[2].end1, fp[2].end2);
            }
        }

    }
}
