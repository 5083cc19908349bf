/*
 * Builds the surfaces of one building level: four perimeter zones around a core, an optional
 * plenum with 14 or 10 surfaces above them, and an optional basement, all as EnergyPlus-style
 * surface records. setparameters must run first, because setupnomenclature reads its heights and
 * flags. setupnomenclature then creates the zone, plenum and basement surfaces, names them, and
 * pairs each interior wall, ceiling and floor with its partner surface by name. The define, above
 * and below methods and midfloormultiply rewrite ceiling and floor boundaries to join this level
 * to its neighbours. The vertex methods fill coordinates from a shared 16-point corner grid, and
 * the two window methods add evenly spaced windows on exterior walls and skylights on ceilings.
 */
using System.Linq;
using System.Text;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// One instance describes one level. Its state is the public fields, filled in steps, so
    /// callers follow the order setparameters, setupnomenclature, then the vertex, window and
    /// boundary methods, which write into objects created by setupnomenclature.
    /// </summary>
    public class fivezonefloorwithplenum
    {
        /// <summary>
        /// Zone height: setupnomenclature copies it into each zone's ceilingheight, and
        /// setupwindows uses it to centre windows vertically on each exterior wall.
        /// </summary>
        public double height;
        /// <summary>
        /// Extent along x; the corner grid, the windows on Perimeter 1 and 2 and the skylight
        /// columns are laid out against it.
        /// </summary>
        public double length;
        /// <summary>
        /// Extent along y; Perimeter 2 windows sit at y equal to this value, and Perimeter 3 and 4
        /// windows are spaced along it.
        /// </summary>
        public double width;
        /// <summary>
        /// Perimeter strip depth as used by setuptopwindows, which keeps skylights between this
        /// offset and the outer edge or the opposite offset.
        /// </summary>
        public double extparm;
        /// <summary>
        /// Copied into the ceilingheight of whichever plenum is active when setupnomenclature runs.
        /// </summary>
        public double plenumheight;
        /// <summary>
        /// Prefix for every zone and surface name except the basement's, set by setupnomenclature.
        /// </summary>
        public string levelname;
        /// <summary>
        /// Copied into the basement's ceilingheight when basementflag is set.
        /// </summary>
        public double basementheight;
        /// <summary>
        /// When true, setupnomenclature creates, names and sets boundaries for the ten basement
        /// surfaces.
        /// </summary>
        public bool basementflag;

        /// <summary>
        /// After setparameters with plenumin 0, 1 or 2, at most one of these two flags is true.
        /// plenumflag selects the 14-surface plenum and plenum10flag the 10-surface one.
        /// </summary>
        public bool plenumflag;
        public bool plenum10flag;

        //define parameters
        public void setparameters(double inlength, double inwidth, double inheight, double inext, //basic dimensions
            int plenumin, double inplenumheight, bool bbasementin, double inbasementheight) //plenum and basement options
        {
            // Only copies values into fields; nothing is built until setupnomenclature reads them.
            length = inlength;
            width = inwidth;
            height = inheight;
            extparm = inext;
            plenumheight = inplenumheight;
            basementheight = inbasementheight;
            basementflag = bbasementin;

            // plenumin picks the plenum: 0 none, 1 the 14-surface plenum, 2 the 10-surface plenum.
            // Any other value matches no branch and leaves both flags as they were, which on a new
            // object is false for both.
            if (plenumin == 0)
            {
                plenumflag = false;
                plenum10flag = false;
            }
            else if (plenumin == 1)
            {
                plenumflag = true;
                plenum10flag = false;
            }
            else if (plenumin == 2)
            {
                plenumflag = false;
                plenum10flag = true;
            }
        }

        //some basic settings--nomenclatures
        public void setupnomenclature(string inlevelname)
        {
            // Must follow setparameters and precede the vertex, window and boundary methods,
            // because it creates the surface objects they write into. It works in stages: create
            // objects, name every surface, then set boundary conditions. The stages stay apart
            // because the boundary step looks up partner surface names across zones and the
            // plenum.
            int n, n1;

            // Each zone gets six surfaces: slots 0 to 3 are walls, 4 the ceiling and 5 the floor.
            // Every later loop and method here indexes surfaces by this slot layout.
            for (n = 0; n < 5; n++)
            {
                zones[n] = new EPZone();
                zones[n].nsurfaces = 6;
                for (n1 = 0; n1 < 6; n1++)
                    zones[n].surfaces[n1] = new EPBuildingSurface_Detailed();
                zones[n].ceilingheight = height;
            }

            // plenum, plenum10 and bsmt exist from their field initializers, but their surfaces
            // are created here only when the matching flag is set.
            if (plenumflag)
            {
                plenum.nsurfaces = 14;
                for (n = 0; n < 14; n++)
                    plenum.surfaces[n] = new EPBuildingSurface_Detailed();
                plenum.ceilingheight = plenumheight;
            }

            if (plenum10flag)
            {
                plenum10.nsurfaces = 10;
                for (n = 0; n < 10; n++)
                    plenum10.surfaces[n] = new EPBuildingSurface_Detailed();
                plenum10.ceilingheight = plenumheight;
            }

            if (basementflag)
            {
                bsmt.nsurfaces = 10;
                for (n = 0; n < 10; n++)
                    bsmt.surfaces[n] = new EPBuildingSurface_Detailed();
                bsmt.ceilingheight = basementheight;
            }

            // With inlevelname "L2" the zones become "L2_Perimeter 1" to "L2_Perimeter 4" and
            // "L2_Core". Index 4 is the core in every method here.
            levelname = inlevelname;
            zones[0].zonename = levelname + "_Perimeter 1";
            zones[1].zonename = levelname + "_Perimeter 2";
            zones[2].zonename = levelname + "_Perimeter 3";
            zones[3].zonename = levelname + "_Perimeter 4";
            zones[4].zonename = levelname + "_Core";
            if (plenumflag)
                plenum.zonename = levelname + "_Plenum";
            if (plenum10flag)
                plenum10.zonename = levelname + "_Plenum";
            // The basement name ignores levelname, so it is the same whichever level object holds
            // the basement.
            if (basementflag)
                bsmt.zonename = "Basement level";

            // Row n lists, for walls 0 to 3 of zone n, the 1-based number of the zone on the other
            // side (1 to 4 perimeters, 5 core) or 6 for outdoors. Perimeter 1 and 2 touch
            // Perimeter 3, Perimeter 4 and the core and have wall 3 outside. Perimeter 3 and 4
            // touch Perimeter 1, Perimeter 2 and the core. The core touches all four perimeters.
            // matrixinverse holds an identical copy, so both tables must change together.
            int[,] validitycheck = new int[5, 4] { { 3, 4, 5, 6 }, 
												{ 3, 4, 5, 6 }, 
												{ 1, 2, 5, 6 },
												{ 1, 2, 5, 6 },
												{ 1, 2, 3, 4 }};

            // Index equals a validitycheck value minus one. Value 6 takes the exterior branch, so
            // the naming loop never reads the "Exterior" entry.
            string[] zonenames = new string[6] { "Perimeter 1", "Perimeter 2", "Perimeter 3", "Perimeter 4", "Core", "Exterior" };

            for (n = 0; n < 5; n++)
                //the verticle surfaces
                for (n1 = 0; n1 < 4; n1++)
                {
                    // For level "L2", zone 0 wall 0 (value 3) becomes "L2_Perimeter
                    // 1_Interior_Perimeter 1_Perimeter 3" and zone 0 wall 3 (value 6) becomes
                    // "L2_Perimeter 1_Exterior". Only perimeter rows contain a 6, so the core has
                    // no exterior wall.
                    zones[n].surfaces[n1].zonename = zones[n].zonename;
                    if (validitycheck[n, n1] <= 5)
                    {
                        //for interior surfaces
                        zones[n].surfaces[n1].surfacename = zones[n].zonename + "_Interior_"
                            + zonenames[n] + "_" + zonenames[validitycheck[n, n1] - 1];
                    }
                    else if (validitycheck[n, n1] == 6)
                    {
                        //for exterior surfaces
                        zones[n].surfaces[n1].surfacename = zones[n].zonename + "_Exterior";
                    }
                }
            for (n = 0; n < 5; n++)
                //the horizontal surfaces
                for (n1 = 4; n1 < 6; n1++)
                {
                    // Names such as "L2_Core_Ceiling" and "L2_Core_Floor" are what plenum floors
                    // and the define methods of neighbouring levels refer to.
                    zones[n].surfaces[n1].zonename = zones[n].zonename;
                    if (n1 == 4)
                    {
                        zones[n].surfaces[n1].surfacename = zones[n].zonename + "_Ceiling";
                    }
                    else if (n1 == 5)
                    {
                        zones[n].surfaces[n1].surfacename = zones[n].zonename + "_Floor";
                    }
                }

            // The suffix follows the zone name with no separator, giving for example
            // "L2_PlenumExterior_1". Ceiling slots 4 to 8 and floor slots 9 to 13 follow zone
            // order Perimeter 1 to 4 then core, and the pairing below relies on that order.
            if (plenumflag)
            {
                plenum.surfaces[0].surfacename = plenum.zonename + "Exterior_1";
                plenum.surfaces[1].surfacename = plenum.zonename + "Exterior_2";
                plenum.surfaces[2].surfacename = plenum.zonename + "Exterior_3";
                plenum.surfaces[3].surfacename = plenum.zonename + "Exterior_4";
                plenum.surfaces[4].surfacename = plenum.zonename + "Ceiling_1";
                plenum.surfaces[5].surfacename = plenum.zonename + "Ceiling_2";
                plenum.surfaces[6].surfacename = plenum.zonename + "Ceiling_3";
                plenum.surfaces[7].surfacename = plenum.zonename + "Ceiling_4";
                plenum.surfaces[8].surfacename = plenum.zonename + "Ceiling_Core";
                plenum.surfaces[9].surfacename = plenum.zonename + "Floor_1";
                plenum.surfaces[10].surfacename = plenum.zonename + "Floor_2";
                plenum.surfaces[11].surfacename = plenum.zonename + "Floor_3";
                plenum.surfaces[12].surfacename = plenum.zonename + "Floor_4";
                plenum.surfaces[13].surfacename = plenum.zonename + "Floor_Core";
            }

            // plenum10 has one ceiling in slot 4 covering the whole level, and floors in slots 5
            // to 9 in zone order. It shares the "_Plenum" zone name pattern with the 14-surface
            // plenum.
            if (plenum10flag)
            {
                plenum10.surfaces[0].surfacename = plenum10.zonename + "Exterior_1";
                plenum10.surfaces[1].surfacename = plenum10.zonename + "Exterior_2";
                plenum10.surfaces[2].surfacename = plenum10.zonename + "Exterior_3";
                plenum10.surfaces[3].surfacename = plenum10.zonename + "Exterior_4";
                plenum10.surfaces[4].surfacename = plenum10.zonename + "Ceiling";
                plenum10.surfaces[5].surfacename = plenum10.zonename + "Floor_1";
                plenum10.surfaces[6].surfacename = plenum10.zonename + "Floor_2";
                plenum10.surfaces[7].surfacename = plenum10.zonename + "Floor_3";
                plenum10.surfaces[8].surfacename = plenum10.zonename + "Floor_4";
                plenum10.surfaces[9].surfacename = plenum10.zonename + "Floor_Core";
            }

            // Basement names read like "Basement levelExterior_1". Ceiling slots 4 to 8 follow
            // zone order under the five zones, and slot 9 is a single floor.
            if (basementflag)
            {
                bsmt.surfaces[0].surfacename = bsmt.zonename + "Exterior_1";
                bsmt.surfaces[1].surfacename = bsmt.zonename + "Exterior_2";
                bsmt.surfaces[2].surfacename = bsmt.zonename + "Exterior_3";
                bsmt.surfaces[3].surfacename = bsmt.zonename + "Exterior_4";
                bsmt.surfaces[4].surfacename = bsmt.zonename + "Ceiling_1";
                bsmt.surfaces[5].surfacename = bsmt.zonename + "Ceiling_2";
                bsmt.surfaces[6].surfacename = bsmt.zonename + "Ceiling_3";
                bsmt.surfaces[7].surfacename = bsmt.zonename + "Ceiling_4";
                bsmt.surfaces[8].surfacename = bsmt.zonename + "Ceiling_Core";
                bsmt.surfaces[9].surfacename = bsmt.zonename + "Floor";
            }

            // This pass runs only after every surface is named. A wall's boundary object is its
            // partner's name, and that partner can belong to a zone with a higher index than the
            // zone being processed.
            for (n = 0; n < 5; n++)
            {
                for (n1 = 0; n1 < 4; n1++)
                {
                    if (validitycheck[n, n1] <= 5)
                    {
                        //for interior surfaces
                        zones[n].surfaces[n1].outsideboundarycondition = Outside.Surface;
                        // The partner lives in zone value minus one, at the wall that points back,
                        // found by matrixinverse. For zone 0 wall 0, value 3 gives zone 2, whose
                        // row {1,2,5,6} holds 1 in column 0. So the partner is zone 2 wall 0, and
                        // that wall in turn names zone 0 wall 0.
                        zones[n].surfaces[n1].outsideboundaryconditionobject =
                            zones[validitycheck[n, n1] - 1].surfaces[matrixinverse(n, n1)].surfacename;
                        zones[n].surfaces[n1].windexposure = WindExposure.NoWind;
                        zones[n].surfaces[n1].sunexposure = SunExposure.NoSun;
                        zones[n].surfaces[n1].surfacetype = SurfaceType.Wall;
                        zones[n].surfaces[n1].viewfactor = -1001;
                    }
                    else if (validitycheck[n, n1] == 6)
                    {
                        //for exterior surfaces
                        zones[n].surfaces[n1].outsideboundarycondition = Outside.Outdoors;
                        // Outdoor walls name no partner, so the object stays empty and the wall
                        // takes wind and sun.
                        zones[n].surfaces[n1].outsideboundaryconditionobject = "";
                        zones[n].surfaces[n1].windexposure = WindExposure.Windexposed;
                        zones[n].surfaces[n1].sunexposure = SunExposure.Sunexposed;
                        zones[n].surfaces[n1].surfacetype = SurfaceType.Wall;
                        zones[n].surfaces[n1].viewfactor = -1001;
                    }
                }
                for (n1 = 4; n1 < 6; n1++)
                {
                    if (n1 == 4)
                    {
                        //for top surfaces
                        zones[n].surfaces[n1].windexposure = WindExposure.NoWind;
                        zones[n].surfaces[n1].sunexposure = SunExposure.NoSun;
                        zones[n].surfaces[n1].surfacetype = SurfaceType.Ceiling;
                        zones[n].surfaces[n1].outsideboundarycondition = Outside.Surface;
                        // With a plenum the zone ceiling pairs with the plenum floor for the same
                        // zone, slot n + 9 or n + 5. Without one it is left with Surface and an
                        // empty object until aboveroof, defineabove or aboveabstractnoplenum sets
                        // it.
                        if (plenumflag)
                            zones[n].surfaces[n1].outsideboundaryconditionobject =
                                plenum.surfaces[n + 9].surfacename;
                        else if (plenum10flag)
                            zones[n].surfaces[n1].outsideboundaryconditionobject =
                                plenum10.surfaces[n + 5].surfacename;
                        else
                            zones[n].surfaces[n1].outsideboundaryconditionobject = "";
                        zones[n].surfaces[n1].viewfactor = -1001;
                    }
                    if (n1 == 5)
                    {
                        //for floor surfaces
                        zones[n].surfaces[n1].windexposure = WindExposure.NoWind;
                        zones[n].surfaces[n1].sunexposure = SunExposure.NoSun;
                        zones[n].surfaces[n1].surfacetype = SurfaceType.Floor;
                        // Floors start with Ground; definebelow or belowabstract turn them into
                        // interzone floors for upper levels.
                        zones[n].surfaces[n1].outsideboundarycondition = Outside.Ground;
                        zones[n].surfaces[n1].outsideboundaryconditionobject = "";
                        zones[n].surfaces[n1].viewfactor = -1001;
                    }

                }

            }


            // The four plenum walls face outdoors like the perimeter exterior walls below them,
            // and they share the same corner rows in setupplenumvertices.
            if (plenumflag)
            {
                for (n = 0; n < 4; n++)
                {
                    plenum.surfaces[n].zonename = plenum.zonename;
                    plenum.surfaces[n].outsideboundarycondition = Outside.Outdoors;
                    plenum.surfaces[n].outsideboundaryconditionobject = "";
                    plenum.surfaces[n].windexposure = WindExposure.Windexposed;
                    plenum.surfaces[n].sunexposure = SunExposure.Sunexposed;
                    plenum.surfaces[n].viewfactor = -1001;
                    plenum.surfaces[n].surfacetype = SurfaceType.Wall;
                }
                for (n = 4; n < 9; n++)
                {
                    plenum.surfaces[n].zonename = plenum.zonename;
                    // Plenum ceilings get Surface with an empty object; defineaboveplenum must fill
                    // it with the names of the floor surfaces above.
                    plenum.surfaces[n].outsideboundarycondition = Outside.Surface;
                    plenum.surfaces[n].outsideboundaryconditionobject = "";
                    plenum.surfaces[n].windexposure = WindExposure.NoWind;
                    plenum.surfaces[n].sunexposure = SunExposure.NoSun;
                    plenum.surfaces[n].viewfactor = -1001;
                    plenum.surfaces[n].surfacetype = SurfaceType.Ceiling;
                }
                for (n = 9; n < 14; n++)
                {
                    plenum.surfaces[n].zonename = plenum.zonename;
                    plenum.surfaces[n].outsideboundarycondition = Outside.Surface;
                    // Plenum floor n names the ceiling of zone n - 9, the mirror of the zone
                    // ceiling that names this floor, so each side of the pair refers to the other.
                    // Slot 9 pairs with Perimeter 1 and slot 13 with the core.
                    plenum.surfaces[n].outsideboundaryconditionobject = zones[n - 9].surfaces[4].surfacename;
                    plenum.surfaces[n].windexposure = WindExposure.NoWind;
                    plenum.surfaces[n].sunexposure = SunExposure.NoSun;
                    plenum.surfaces[n].viewfactor = -1001;
                    plenum.surfaces[n].surfacetype = SurfaceType.Floor;
                }
            }

            // plenum10 walls face outdoors, and its single top surface starts as an exposed Roof
            // that aboveabstractplenum can turn into a Ceiling.
            if (plenum10flag)
            {
                for (n = 0; n < 4; n++)
                {
                    plenum10.surfaces[n].zonename = plenum10.zonename;
                    plenum10.surfaces[n].outsideboundarycondition = Outside.Outdoors;
                    plenum10.surfaces[n].outsideboundaryconditionobject = "";
                    plenum10.surfaces[n].windexposure = WindExposure.Windexposed;
                    plenum10.surfaces[n].sunexposure = SunExposure.Sunexposed;
                    plenum10.surfaces[n].viewfactor = -1001;
                    plenum10.surfaces[n].surfacetype = SurfaceType.Wall;
                }
                plenum10.surfaces[4].zonename = plenum10.zonename;
                plenum10.surfaces[4].outsideboundarycondition = Outside.Outdoors;
                plenum10.surfaces[4].outsideboundaryconditionobject = "";
                plenum10.surfaces[4].windexposure = WindExposure.Windexposed;
                plenum10.surfaces[4].sunexposure = SunExposure.Sunexposed;
                plenum10.surfaces[4].viewfactor = -1001;
                plenum10.surfaces[4].surfacetype = SurfaceType.Roof;
                for (n = 5; n < 10; n++)
                {
                    plenum10.surfaces[n].zonename = plenum10.zonename;
                    plenum10.surfaces[n].outsideboundarycondition = Outside.Surface;
                    // Floors 5 to 9 name the ceilings of zones 0 to 4, matching the zone ceilings
                    // that name plenum10 slots n + 5.
                    plenum10.surfaces[n].outsideboundaryconditionobject = zones[n - 5].surfaces[4].surfacename;
                    plenum10.surfaces[n].windexposure = WindExposure.NoWind;
                    plenum10.surfaces[n].sunexposure = SunExposure.NoSun;
                    plenum10.surfaces[n].viewfactor = -1001;
                    plenum10.surfaces[n].surfacetype = SurfaceType.Floor;
                }
            }

            if (basementflag)
            {
                for (n = 0; n < 4; n++)
                {
                    bsmt.surfaces[n].zonename = bsmt.zonename;
                    // Basement walls and the basement floor use Ground, the same condition given to
                    // zone floors, and have no wind or sun exposure.
                    bsmt.surfaces[n].outsideboundarycondition = Outside.Ground;
                    bsmt.surfaces[n].outsideboundaryconditionobject = "";
                    bsmt.surfaces[n].surfacetype = SurfaceType.Wall;
                    bsmt.surfaces[n].windexposure = WindExposure.NoWind;
                    bsmt.surfaces[n].sunexposure = SunExposure.NoSun;
                    bsmt.surfaces[n].viewfactor = -1001;
                }
                for (n = 4; n < 9; n++)
                {
                    bsmt.surfaces[n].zonename = bsmt.zonename;
                    // Basement ceilings start with Surface and an empty object;
                    // defineabovebasement writes the names of the zone floors above into slots 4
                    // to 8.
                    bsmt.surfaces[n].outsideboundarycondition = Outside.Surface;
                    bsmt.surfaces[n].outsideboundaryconditionobject = "";
                    bsmt.surfaces[n].windexposure = WindExposure.NoWind;
                    bsmt.surfaces[n].sunexposure = SunExposure.NoSun;
                    bsmt.surfaces[n].viewfactor = -1001;
                    bsmt.surfaces[n].surfacetype = SurfaceType.Ceiling;
                }
                // Slot 9 is the single basement floor against Ground.
                bsmt.surfaces[9].zonename = bsmt.zonename;
                bsmt.surfaces[9].outsideboundarycondition = Outside.Ground;
                bsmt.surfaces[9].outsideboundaryconditionobject = "";
                bsmt.surfaces[9].windexposure = WindExposure.NoWind;
                bsmt.surfaces[9].sunexposure = SunExposure.NoSun;
                bsmt.surfaces[9].viewfactor = -1001;
                bsmt.surfaces[9].surfacetype = SurfaceType.Floor;
            }
        }

        //set exposure
        public void aboveroof()
        {
            // Used when nothing is above the zones: each zone ceiling becomes an exposed Roof
            // facing Outdoors. Only the condition, exposure and type change, so
            // outsideboundaryconditionobject keeps what setupnomenclature put there.
            for (int n = 0; n < 5; n++)
            {
                zones[n].surfaces[4].outsideboundarycondition = Outside.Outdoors;
                zones[n].surfaces[4].windexposure = WindExposure.Windexposed;
                zones[n].surfaces[4].sunexposure = SunExposure.Sunexposed;
                zones[n].surfaces[4].surfacetype = SurfaceType.Roof;
            }
        }

        //set exposure
        public void defineaboveplenum(string[] abovesurfacenames)
        {
            // Array entries 0 to 4 go to plenum ceiling slots 4 to 8, so the caller passes five
            // names in the order Perimeter 1 to 4 then core. The Surface condition was already set
            // by setupnomenclature. The plenum surfaces exist only when plenumflag was set before
            // setupnomenclature.
            for (int n = 4; n < 9; n++)
            {
                plenum.surfaces[n].outsideboundaryconditionobject = abovesurfacenames[n - 4];
            }
        }

        //set exposure
        public void defineabove(string[] abovesurfacenames)
        {
            // Writes names in zone order into each zone ceiling's object. The condition is left as
            // it is, which is Surface unless aboveroof ran.
            for (int n = 0; n < 5; n++)
            {
                zones[n].surfaces[4].outsideboundaryconditionobject = abovesurfacenames[n];
            }
        }

        //set exposure
        public void definebelow(string[] belowsurfacenames)
        {
            // Floors switch from Ground to Surface, and zone n takes belowsurfacenames[n]. Five
            // names are needed in zone order, such as the ceiling names of the level below.
            for (int n = 0; n < 5; n++)
            {
                zones[n].surfaces[5].outsideboundarycondition = Outside.Surface;
                zones[n].surfaces[5].outsideboundaryconditionobject = belowsurfacenames[n];
            }
        }

        //set exposure
        public void defineabovebasement(string[] abovesurfacenames)
        {
            // Mirrors defineaboveplenum for the basement: entries 0 to 4 fill basement ceiling
            // slots 4 to 8 in zone order. The slots exist only when basementflag was set before
            // setupnomenclature.
            for (int n = 4; n < 9; n++)
            {
                bsmt.surfaces[n].outsideboundaryconditionobject = abovesurfacenames[n - 4];
            }
        }
        //set exposure
        public void aboveabstractplenum()
        {
            // Turns the single plenum10 top from a Roof into a Ceiling whose boundary object is
            // its own name. The wind and sun exposure set in setupnomenclature are not changed
            // here.
            plenum10.surfaces[4].outsideboundarycondition = Outside.Surface;
            plenum10.surfaces[4].surfacetype = SurfaceType.Ceiling;
            plenum10.surfaces[4].outsideboundaryconditionobject = plenum10.surfaces[4].surfacename;
        }

        //set exposure
        public void aboveabstractnoplenum()
        {
            // Each zone ceiling becomes a Ceiling with Surface pointing at its own name, in place
            // of a link to a real surface above.
            for (int n = 0; n < 5; n++)
            {
                zones[n].surfaces[4].surfacetype = SurfaceType.Ceiling;
                zones[n].surfaces[4].outsideboundarycondition = Outside.Surface;
                zones[n].surfaces[4].outsideboundaryconditionobject = zones[n].surfaces[4].surfacename;
            }
        }

        //set exposure
        public void belowabstract()
        {
            // Each zone floor leaves Ground and points at its own name, in place of a link to a
            // real surface below.
            for (int n = 0; n < 5; n++)
            {
                zones[n].surfaces[5].outsideboundarycondition = Outside.Surface;
                zones[n].surfaces[5].outsideboundaryconditionobject = zones[n].surfaces[5].surfacename;
            }
        }

        //set exposure
        public void midfloormultiply(int nlevels)
        {
            // Sets the same multiplier on all five zones and on whichever plenum flag is set. The
            // basement is not touched.
            for (int n = 0; n < 5; n++)
            {
                zones[n].multiplier = nlevels;
            }
            if (plenum10flag)
            {
                plenum10.multiplier = nlevels;
            }
            if (plenumflag)
            {
                plenum.multiplier = nlevels;
            }
        }

        //helper function
        public int matrixinverse(int i, int j)
        {
            // Returns the wall slot in the neighbouring zone that faces back toward zone i. k is
            // the neighbour's index, and the loop scans its row for i + 1. Example: i = 4, j = 2
            // gives value 3, so k = 2. Row {1,2,5,6} holds 5 in column 2, so the core's wall 2
            // pairs with Perimeter 3's wall 2. If no column matches, n stays 0.
            int n = 0;
            int[,] validitycheck = new int[5, 4] { { 3, 4, 5, 6 }, 
												{ 3, 4, 5, 6 }, 
												{ 1, 2, 5, 6 },
												{ 1, 2, 5, 6 },
												{ 1, 2, 3, 4 }};
            // When j is an exterior wall (value 6), k is 5, which is past the five rows of this
            // table. Callers therefore pass only interior walls, as setupnomenclature does.
            int k = validitycheck[i, j] - 1;
            for (int l = 0; l < 4; l++)
            {
                // If several columns matched, the last one would win, but every row here holds
                // distinct values.
                if (validitycheck[k, l] == (i + 1))
                {
                    n = l;
                }
            }
            return n;
        }

        public void setupvertices(
            double inlength, double inwidth, double inper, double inheight, //basic dimensions
            double z)
        {
            // Builds the 16-point corner grid for one level, with z as the floor level and
            // inheight as the zone height. It then copies four corners per surface into every zone
            // surface.
            double[,] point = new double[16, 3];

            // Points 0 to 3 are the outer corners at z: (0,0), (inlength,0), (inlength,inwidth),
            // (0,inwidth). Points 4 to 7 are the core corners, inset by inper from each side:
            // (inper,inwidth-inper), (inper,inper), (inlength-inper,inper),
            // (inlength-inper,inwidth-inper).
            point[0, 0] = 0; point[0, 1] = 0; point[0, 2] = z;
            point[1, 0] = inlength; point[1, 1] = 0; point[1, 2] = z;
            point[2, 0] = inlength; point[2, 1] = inwidth; point[2, 2] = z;
            point[3, 0] = 0; point[3, 1] = inwidth; point[3, 2] = z;
            point[4, 0] = inper; point[4, 1] = inwidth - inper; point[4, 2] = z;
            point[5, 0] = inper; point[5, 1] = inper; point[5, 2] = z;
            point[6, 0] = inlength - inper; point[6, 1] = inper; point[6, 2] = z;
            point[7, 0] = inlength - inper; point[7, 1] = inwidth - inper; point[7, 2] = z;

            int n, n1;
            // Points 8 to 15 repeat points 0 to 7 at z + inheight, so point k + 8 sits directly
            // above point k.
            for (n = 0; n < 8; n++)
                for (n1 = 0; n1 < 3; n1++)
                {
                    if (n1 < 2)
                        point[n + 8, n1] = point[n, n1];
                    else if (n1 == 2)
                        point[n + 8, n1] = point[n, n1] + inheight;
                }


            // For each zone and slot, four 1-based point numbers; subtracting one gives the row in
            // point. Perimeter 1 slot 3 {9,1,2,10} gives (0,0,top), (0,0,z), (inlength,0,z),
            // (inlength,0,top), the wall on y = 0 where setupwindows puts Perimeter 1's windows.
            // Its ceiling {14,9,10,15} is the trapezoid from the edge y = 0 to the core edge y =
            // inper.
            int[, ,] valid = new int[5, 6, 4] {
				{ //Perimeter 1
					{14, 6, 1, 9},
					{10, 2, 7, 15},
					{15, 7, 6, 14},
					{ 9, 1, 2, 10},
					{14, 9, 10,15},
					{ 7, 2, 1, 6}
				},
			   {//Perimeter	2
					{12, 4, 5, 13},
					{16,  8, 3, 11},
					{13, 5, 8, 16},
					{11,  3,  4, 12},
					{ 12, 13, 16, 11},
					{ 3,  8,  5, 4}
			   },
			   {//Perimeter 3
					{ 9, 1, 6, 14},
					{13, 5, 4, 12},
					{14, 6, 5, 13},
					{12,  4, 1, 9},
					{12, 9, 14, 13},
					{5,  6, 1,  4}
			   },
			   {//Perimeter 4
					{15, 7, 2, 10},
					{11, 3, 8, 16},
					{16, 8, 7, 15},
					{10, 2, 3,  11},
					{16, 15, 10,11},
					{3,  2, 7, 8}
			   },
			   {//Core
					{14, 6, 7, 15},
					{16, 8, 5, 13},
					{13, 5, 6, 14},
					{15,7, 8, 16},
					{13, 14, 15,16},
					{8,  7,  6, 5}
			   }
		   };

            // Wall rows keep the slot order of validitycheck. For example, Perimeter 1 slot 0
            // {14,6,1,9} runs from (inper,inper) to (0,0), the diagonal shared with Perimeter 3,
            // matching validitycheck[0,0] = 3.
            for (n = 0; n < 5; n++)
                for (n1 = 0; n1 < 6; n1++)
                {
                    zones[n].surfaces[n1].nvertices = 4;
                    for (int n2 = 0; n2 < 4; n2++)
                        for (int n3 = 0; n3 < 3; n3++)
                            zones[n].surfaces[n1].vertex[n2, n3] = point[valid[n, n1, n2] - 1, n3];
                }
        }

        public void setupplenumvertices(
            double inlength, double inwidth, double inper, double inheight, //basic dimensions
            double z)
        {
            // Uses the same corner grid as setupvertices, with z as the plenum floor and inheight
            // as the plenum depth. Rows follow the 14 plenum slots: 0 to 3 reuse the perimeter
            // exterior wall outlines, 4 to 8 the zone ceiling outlines at the top, and 9 to 13 the
            // zone floor outlines at the bottom.
            double[,] point = new double[16, 3];

            point[0, 0] = 0; point[0, 1] = 0; point[0, 2] = z;
            point[1, 0] = inlength; point[1, 1] = 0; point[1, 2] = z;
            point[2, 0] = inlength; point[2, 1] = inwidth; point[2, 2] = z;
            point[3, 0] = 0; point[3, 1] = inwidth; point[3, 2] = z;
            point[4, 0] = inper; point[4, 1] = inwidth - inper; point[4, 2] = z;
            point[5, 0] = inper; point[5, 1] = inper; point[5, 2] = z;
            point[6, 0] = inlength - inper; point[6, 1] = inper; point[6, 2] = z;
            point[7, 0] = inlength - inper; point[7, 1] = inwidth - inper; point[7, 2] = z;

            int n, n1;
            for (n = 0; n < 8; n++)
                for (n1 = 0; n1 < 3; n1++)
                {
                    if (n1 < 2)
                        point[n + 8, n1] = point[n, n1];
                    else if (n1 == 2)
                        point[n + 8, n1] = point[n, n1] + inheight;
                }

            // Floor rows list the same corners as the zone ceilings below but in reverse order.
            // Slot 9 {7,2,1,6} gives (inlength-inper,inper), (inlength,0), (0,0), (inper,inper),
            // the reverse of Perimeter 1's ceiling {14,9,10,15}. The two outlines coincide only
            // when this z equals the zone level's z plus its height.
            int[,] valid = new int[14, 4] {
											{ 9, 1, 2, 10},
											{11, 3, 4, 12},
											{12, 4, 1, 9},
											{10, 2, 3,  11},
											{14, 9, 10,15},
											{12, 13,16, 11},
											{12, 9, 14,13},
											{16, 15,10,11},
											{13, 14,15, 16},
											{ 7, 2, 1,  6},
											{ 3, 8, 5,  4},
											{ 5, 6, 1,  4},
											{ 3, 2, 7,  8},
											{ 8, 7, 6,  5}
										};
            // Writes into plenum surfaces, which setupnomenclature creates only when plenumflag is
            // set.
            for (n = 0; n < 14; n++)
            {
                plenum.surfaces[n].nvertices = 4;
                for (int n2 = 0; n2 < 4; n2++)
                    for (int n3 = 0; n3 < 3; n3++)
                        plenum.surfaces[n].vertex[n2, n3] = point[valid[n, n2] - 1, n3];
            }
        }

        public void setupplen10umvertices(
            double inlength, double inwidth, double inper, double inheight, //basic dimensions
            double z)
        {
            // Same corner grid and wall rows as setupplenumvertices. The one difference is a
            // single top surface in slot 4 where the 14-surface plenum has five ceilings.
            double[,] point = new double[16, 3];

            point[0, 0] = 0; point[0, 1] = 0; point[0, 2] = z;
            point[1, 0] = inlength; point[1, 1] = 0; point[1, 2] = z;
            point[2, 0] = inlength; point[2, 1] = inwidth; point[2, 2] = z;
            point[3, 0] = 0; point[3, 1] = inwidth; point[3, 2] = z;
            point[4, 0] = inper; point[4, 1] = inwidth - inper; point[4, 2] = z;
            point[5, 0] = inper; point[5, 1] = inper; point[5, 2] = z;
            point[6, 0] = inlength - inper; point[6, 1] = inper; point[6, 2] = z;
            point[7, 0] = inlength - inper; point[7, 1] = inwidth - inper; point[7, 2] = z;

            int n, n1;
            for (n = 0; n < 8; n++)
                for (n1 = 0; n1 < 3; n1++)
                {
                    if (n1 < 2)
                        point[n + 8, n1] = point[n, n1];
                    else if (n1 == 2)
                        point[n + 8, n1] = point[n, n1] + inheight;
                }

            // Row 4 {12,9,10,11} covers the whole footprint at the top: (0,inwidth), (0,0),
            // (inlength,0), (inlength,inwidth). Rows 5 to 9 are the reversed zone ceiling outlines
            // at z, as in the 14-surface plenum.
            int[,] valid = new int[10, 4] {
											{ 9,  1, 2, 10},
											{11,  3, 4, 12},
											{12,  4, 1,  9},
											{10,  2, 3, 11},
											{12,  9,10, 11},
											{ 7,  2, 1,  6},
											{ 3,  8, 5,  4},
											{ 5,  6, 1,  4},
											{ 3,  2, 7,  8},
											{ 8,  7, 6,  5}
										};
            // Writes into plenum10 surfaces, which exist only when plenum10flag was set before
            // setupnomenclature.
            for (n = 0; n < 10; n++)
            {
                plenum10.surfaces[n].nvertices = 4;
                for (int n2 = 0; n2 < 4; n2++)
                    for (int n3 = 0; n3 < 3; n3++)
                        plenum10.surfaces[n].vertex[n2, n3] = point[valid[n, n2] - 1, n3];
            }
        }

        public void setupbasementvertices(
            double inlength, double inwidth, double inper, double inheight, //basic dimensions
            double z)
        {
            // For the basement, z is its floor and inheight its depth. Slots 4 to 8 take the zone
            // ceiling outlines at z + inheight, so they match the floors of the zones above only
            // when those zones start at that height.
            double[,] point = new double[16, 3];

            point[0, 0] = 0; point[0, 1] = 0; point[0, 2] = z;
            point[1, 0] = inlength; point[1, 1] = 0; point[1, 2] = z;
            point[2, 0] = inlength; point[2, 1] = inwidth; point[2, 2] = z;
            point[3, 0] = 0; point[3, 1] = inwidth; point[3, 2] = z;
            point[4, 0] = inper; point[4, 1] = inwidth - inper; point[4, 2] = z;
            point[5, 0] = inper; point[5, 1] = inper; point[5, 2] = z;
            point[6, 0] = inlength - inper; point[6, 1] = inper; point[6, 2] = z;
            point[7, 0] = inlength - inper; point[7, 1] = inwidth - inper; point[7, 2] = z;

            int n, n1;
            for (n = 0; n < 8; n++)
                for (n1 = 0; n1 < 3; n1++)
                {
                    if (n1 < 2)
                        point[n + 8, n1] = point[n, n1];
                    else if (n1 == 2)
                        point[n + 8, n1] = point[n, n1] + inheight;
                }

            // Row 9 {3,2,1,4} is the whole footprint at z: (inlength,inwidth), (inlength,0),
            // (0,0), (0,inwidth). The other rows repeat the plenum's wall and ceiling rows.
            int[,] valid = new int[10, 4] {{  9, 1,  2, 10},
							{ 11, 3, 4, 12},
							{ 12, 4, 1,  9},
							{ 10, 2, 3, 11},
							{ 14, 9,10, 15},
							{ 12, 13,16, 11},
							{ 12, 9,14, 13},
							{ 16, 15,10, 11},
							{ 13, 14,15, 16},
							{ 3, 2, 1,  4}
						};
            // Writes into basement surfaces, which exist only when basementflag was set before
            // setupnomenclature.
            for (n = 0; n < 10; n++)
            {
                bsmt.surfaces[n].nvertices = 4;
                for (int n2 = 0; n2 < 4; n2++)
                    for (int n3 = 0; n3 < 3; n3++)
                        bsmt.surfaces[n].vertex[n2, n3] = point[valid[n, n2] - 1, n3];
            }
        }

        //setting up windows for each of the four exteriors
        //assume the window positions are always evenly distributed
        public void setupwindows(
            int[] n,				//longitudinal window numbers of each surface 1-4, index: surface num
            double[] wheight,	//window heights of 4 surfaces
            double[] wwidth,			//window longitudinal dimension, 
            double floorheight)
        {
            // n, wheight and wwidth each need four entries, one per perimeter zone 0 to 3. Windows
            // go only on slot 3, the exterior wall of each perimeter zone, so the core gets none.
            // floorheight is the level's floor z, and the height field, not an argument, sets the
            // vertical centring.
            int nn;
            for (nn = 0; nn < 4; nn++)
            {
                // These copies are for later reading only; the loops below use the arguments
                // directly.
                windown[nn] = n[nn];
                windowwidth[nn] = wwidth[nn];
                windowheight[nn] = wheight[nn];
            }

            // Perimeter 1's windows lie on y = 0, spaced along x from x = 0. Window m is named
            // after the wall, for example "L2_Perimeter 1_Exterior_Window 0".
            for (int m = 0; m < n[0]; m++)
            {
                zones[0].surfaces[3].windows[m] = new EPfenestrationsurface();
                StringBuilder winname = new StringBuilder();
                winname.Append(zones[0].surfaces[3].surfacename);
                winname.Append("_Window ");
                winname.Append(m);
                // nwindows counts up from its current value, while windows[m] is written from
                // index 0 on each call.
                zones[0].surfaces[3].nwindows++;
                zones[0].surfaces[3].windows[m].name = winname.ToString();
                zones[0].surfaces[3].windows[m].surfacetype = SurfaceType.Window; //window type
                zones[0].surfaces[3].windows[m].buildingsurfacename = zones[0].surfaces[3].surfacename;
                zones[0].surfaces[3].windows[m].viewfactor = -999; //always calculate view factor during simulation
                zones[0].surfaces[3].windows[m].viewfactorauto = "autocalculate";
                zones[0].surfaces[3].windows[m].multiplier = 1;
                zones[0].surfaces[3].windows[m].nvertices = 4;
                // Equal gaps sit between windows and at both ends. With length 30, n = 2 and width
                // 6, xleft = (30 - 12) / 3 = 6, so window 0 spans x 6 to 12 and window 1 spans 18
                // to 24. Gaps stay non-negative only while n times the window width is at most
                // length.
                double xleft = (length - n[0] * wwidth[0]) / (n[0] + 1);
                // Centres the window in the zone height: with height 3 and window height 1.5,
                // zleft = 0.75, so the window spans floorheight + 0.75 to floorheight + 2.25.
                double zleft = (height - wheight[0]) / 2.0;
                // Corners run top, bottom, then across to bottom and top, the same order as the
                // wall's own corners {9,1,2,10}: (0,0,top), (0,0,z), (inlength,0,z),
                // (inlength,0,top).
                zones[0].surfaces[3].windows[m].vertex[0, 0] = (m + 1) * xleft + m * wwidth[0];
                zones[0].surfaces[3].windows[m].vertex[0, 1] = 0;
                zones[0].surfaces[3].windows[m].vertex[0, 2] = floorheight + zleft + wheight[0];
                zones[0].surfaces[3].windows[m].vertex[1, 0] = (m + 1) * xleft + m * wwidth[0];
                zones[0].surfaces[3].windows[m].vertex[1, 1] = 0;
                zones[0].surfaces[3].windows[m].vertex[1, 2] = floorheight + zleft;
                zones[0].surfaces[3].windows[m].vertex[2, 0] = (m + 1) * xleft + (m + 1) * wwidth[0];
                zones[0].surfaces[3].windows[m].vertex[2, 1] = 0;
                zones[0].surfaces[3].windows[m].vertex[2, 2] = floorheight + zleft;
                zones[0].surfaces[3].windows[m].vertex[3, 0] = (m + 1) * xleft + (m + 1) * wwidth[0];
                zones[0].surfaces[3].windows[m].vertex[3, 1] = 0;
                zones[0].surfaces[3].windows[m].vertex[3, 2] = floorheight + zleft + wheight[0];

            }
            for (int m = 0; m < n[1]; m++)
            {
                zones[1].surfaces[3].windows[m] = new EPfenestrationsurface();
                StringBuilder winname = new StringBuilder();
                winname.Append(zones[1].surfaces[3].surfacename);
                winname.Append("_Window ");
                winname.Append(m);
                zones[1].surfaces[3].nwindows++;
                zones[1].surfaces[3].windows[m].name = winname.ToString();
                zones[1].surfaces[3].windows[m].surfacetype = SurfaceType.Window; //window type
                zones[1].surfaces[3].windows[m].buildingsurfacename = zones[1].surfaces[3].surfacename;
                zones[1].surfaces[3].windows[m].viewfactor = -999; //always calculate view factor during simulation
                zones[1].surfaces[3].windows[m].viewfactorauto = "autocalculate";
                zones[1].surfaces[3].windows[m].multiplier = 1;
                zones[1].surfaces[3].windows[m].nvertices = 4;
                // Same spacing along length as Perimeter 1, measured from the other end of the
                // wall.
                double xleft = (length - n[1] * wwidth[1]) / (n[1] + 1);
                double zleft = (height - wheight[1]) / 2.0;
                // On y = width, positions are measured from x = length back toward 0, so window 0
                // sits nearest x = length and x falls from vertex 0 to vertex 2. That matches the
                // wall outline {11,3,4,12}, which also runs from x = length to 0.
                zones[1].surfaces[3].windows[m].vertex[0, 0] = length - ((m + 1) * xleft + m * wwidth[1]);
                zones[1].surfaces[3].windows[m].vertex[0, 1] = width;
                zones[1].surfaces[3].windows[m].vertex[0, 2] = floorheight + zleft + wheight[1];
                zones[1].surfaces[3].windows[m].vertex[1, 0] = length - ((m + 1) * xleft + m * wwidth[1]);
                zones[1].surfaces[3].windows[m].vertex[1, 1] = width;
                zones[1].surfaces[3].windows[m].vertex[1, 2] = floorheight + zleft;
                zones[1].surfaces[3].windows[m].vertex[2, 0] = length - ((m + 1) * xleft + (m + 1) * wwidth[1]);
                zones[1].surfaces[3].windows[m].vertex[2, 1] = width;
                zones[1].surfaces[3].windows[m].vertex[2, 2] = floorheight + zleft;
                zones[1].surfaces[3].windows[m].vertex[3, 0] = length - ((m + 1) * xleft + (m + 1) * wwidth[1]);
                zones[1].surfaces[3].windows[m].vertex[3, 1] = width;
                zones[1].surfaces[3].windows[m].vertex[3, 2] = floorheight + zleft + wheight[1];

            }
            for (int m = 0; m < n[2]; m++)
            {
                zones[2].surfaces[3].windows[m] = new EPfenestrationsurface();
                StringBuilder winname = new StringBuilder();
                winname.Append(zones[2].surfaces[3].surfacename);
                winname.Append("_Window ");
                winname.Append(m);
                zones[2].surfaces[3].nwindows++;
                zones[2].surfaces[3].windows[m].name = winname.ToString();
                zones[2].surfaces[3].windows[m].surfacetype = SurfaceType.Window; //window type
                zones[2].surfaces[3].windows[m].buildingsurfacename = zones[2].surfaces[3].surfacename;
                zones[2].surfaces[3].windows[m].viewfactor = -999; //always calculate view factor during simulation
                zones[2].surfaces[3].windows[m].viewfactorauto = "autocalculate";
                zones[2].surfaces[3].windows[m].multiplier = 1;
                zones[2].surfaces[3].windows[m].nvertices = 4;
                // Perimeter 3's wall lies on x = 0, so spacing uses width. y is measured down from
                // y = width, as the wall outline {12,4,1,9} runs from y = width to 0.
                double xleft = (width - n[2] * wwidth[2]) / (n[2] + 1);
                double zleft = (height - wheight[2]) / 2.0;
                zones[2].surfaces[3].windows[m].vertex[0, 0] = 0;
                zones[2].surfaces[3].windows[m].vertex[0, 1] = width - ((m + 1) * xleft + m * wwidth[2]);
                zones[2].surfaces[3].windows[m].vertex[0, 2] = floorheight + zleft + wheight[2];
                zones[2].surfaces[3].windows[m].vertex[1, 0] = 0;
                zones[2].surfaces[3].windows[m].vertex[1, 1] = width - ((m + 1) * xleft + m * wwidth[2]);
                zones[2].surfaces[3].windows[m].vertex[1, 2] = floorheight + zleft;
                zones[2].surfaces[3].windows[m].vertex[2, 0] = 0;
                zones[2].surfaces[3].windows[m].vertex[2, 1] = width - ((m + 1) * xleft + (m + 1) * wwidth[2]);
                zones[2].surfaces[3].windows[m].vertex[2, 2] = floorheight + zleft;
                zones[2].surfaces[3].windows[m].vertex[3, 0] = 0;
                zones[2].surfaces[3].windows[m].vertex[3, 1] = width - ((m + 1) * xleft + (m + 1) * wwidth[2]);
                zones[2].surfaces[3].windows[m].vertex[3, 2] = floorheight + zleft + wheight[2];

            }
            for (int m = 0; m < n[3]; m++)
            {
                zones[3].surfaces[3].windows[m] = new EPfenestrationsurface();
                StringBuilder winname = new StringBuilder();
                winname.Append(zones[3].surfaces[3].surfacename);
                winname.Append("_Window ");
                winname.Append(m);
                zones[3].surfaces[3].nwindows++;
                zones[3].surfaces[3].windows[m].name = winname.ToString();
                zones[3].surfaces[3].windows[m].surfacetype = SurfaceType.Window; //window type
                zones[3].surfaces[3].windows[m].buildingsurfacename = zones[3].surfaces[3].surfacename;
                zones[3].surfaces[3].windows[m].viewfactor = -999; //always calculate view factor during simulation
                zones[3].surfaces[3].windows[m].viewfactorauto = "autocalculate";
                zones[3].surfaces[3].windows[m].multiplier = 1;
                zones[3].surfaces[3].windows[m].nvertices = 4;
                // Perimeter 4's wall lies on x = length. y rises from 0 like its wall outline
                // {10,2,3,11}, using the same gap rule as Perimeter 1.
                double xleft = (width - n[3] * wwidth[3]) / (n[3] + 1);
                double zleft = (height - wheight[3]) / 2.0;
                zones[3].surfaces[3].windows[m].vertex[0, 0] = length;
                zones[3].surfaces[3].windows[m].vertex[0, 1] = (m + 1) * xleft + m * wwidth[3];
                zones[3].surfaces[3].windows[m].vertex[0, 2] = floorheight + zleft + wheight[3];
                zones[3].surfaces[3].windows[m].vertex[1, 0] = length;
                zones[3].surfaces[3].windows[m].vertex[1, 1] = (m + 1) * xleft + m * wwidth[3];
                zones[3].surfaces[3].windows[m].vertex[1, 2] = floorheight + zleft;
                zones[3].surfaces[3].windows[m].vertex[2, 0] = length;
                zones[3].surfaces[3].windows[m].vertex[2, 1] = (m + 1) * xleft + (m + 1) * wwidth[3];
                zones[3].surfaces[3].windows[m].vertex[2, 2] = floorheight + zleft;
                zones[3].surfaces[3].windows[m].vertex[3, 0] = length;
                zones[3].surfaces[3].windows[m].vertex[3, 1] = (m + 1) * xleft + (m + 1) * wwidth[3];
                zones[3].surfaces[3].windows[m].vertex[3, 2] = floorheight + zleft + wheight[3];

            }
        }

        //setting up windows on top of each of the five zones
        public void setuptopwindows(
            int[] n, //longitudinal skylight numbers of each surface
            int[] m,			//skylight numbers of each surface
            double[] Lw,			//skylight dimension, Lw * Ww
            double[] Ww,			//skylight dimension
            double roofheight)
        {
            // Puts a grid of n[i] rows by m[i] columns of Lw[i] by Ww[i] skylights on the ceiling
            // slot 4 of zone i, for all five zones, at z = roofheight. Each array needs five
            // entries. m1 numbers skylights within one zone from 0 and is reset before the next
            // zone.
            int m1 = 0;
            for (int n1 = 0; n1 < n[0]; n1++)
                for (int k = 0; k < m[0]; k++)
                {
                    zones[0].surfaces[4].windows[m1] = new EPfenestrationsurface();
                    zones[0].surfaces[4].nwindows++;
                    zones[0].surfaces[4].windows[m1].name = zones[0].surfaces[4].surfacename + "_Window " + m1;
                    zones[0].surfaces[4].windows[m1].surfacetype = SurfaceType.Window; //window type
                    zones[0].surfaces[4].windows[m1].buildingsurfacename = zones[0].surfaces[4].surfacename;
                    zones[0].surfaces[4].windows[m1].viewfactor = -999; //always calculate view factor during simulation
                    zones[0].surfaces[4].windows[m1].viewfactorauto = "autocalculate";
                    zones[0].surfaces[4].windows[m1].multiplier = 1;
                    zones[0].surfaces[4].windows[m1].nvertices = 4;
                    // Perimeter 1 skylights stay in the rectangle x from extparm to length -
                    // extparm and y from 0 to extparm. That rectangle fits inside the trapezoid
                    // ceiling when setupvertices got inper equal to extparm. With length 30,
                    // extparm 5, m[0] = 2 and Lw 4, xleft = (30 - 10 - 8) / 3 = 4, so the columns
                    // span x 9 to 13 and 17 to 21.
                    double xleft = (length - 2 * extparm - m[0] * Lw[0]) / (m[0] + 1); //Lw stands for perimeter zone 1
                    double yleft = (extparm - n[0] * Ww[0]) / (n[0] + 1);
                    zones[0].surfaces[4].windows[m1].vertex[0, 0] = extparm + (k + 1) * xleft + k * Lw[0];
                    // Rows are counted downward from y = extparm. With extparm 5, n[0] = 1 and Ww
                    // 2, yleft = (5 - 2) / 2 = 1.5, so row 0 runs from y 3.5 down to 1.5.
                    zones[0].surfaces[4].windows[m1].vertex[0, 1] = extparm - ((n1 + 1) * yleft + n1 * Ww[0]);
                    zones[0].surfaces[4].windows[m1].vertex[0, 2] = roofheight;
                    // The other corners derive from corner 0: corner 1 is Ww lower in y, corner 2
                    // is Lw further in x, and corner 3 returns to corner 0's y.
                    zones[0].surfaces[4].windows[m1].vertex[1, 0] = zones[0].surfaces[4].windows[m1].vertex[0, 0];
                    zones[0].surfaces[4].windows[m1].vertex[1, 1] = zones[0].surfaces[4].windows[m1].vertex[0, 1] - Ww[0];
                    zones[0].surfaces[4].windows[m1].vertex[1, 2] = roofheight;
                    zones[0].surfaces[4].windows[m1].vertex[2, 0] = zones[0].surfaces[4].windows[m1].vertex[1, 0] + Lw[0];
                    zones[0].surfaces[4].windows[m1].vertex[2, 1] = zones[0].surfaces[4].windows[m1].vertex[1, 1];
                    zones[0].surfaces[4].windows[m1].vertex[2, 2] = roofheight;
                    zones[0].surfaces[4].windows[m1].vertex[3, 0] = zones[0].surfaces[4].windows[m1].vertex[2, 0];
                    zones[0].surfaces[4].windows[m1].vertex[3, 1] = zones[0].surfaces[4].windows[m1].vertex[0, 1];
                    zones[0].surfaces[4].windows[m1].vertex[3, 2] = roofheight;
                    m1++;
                }
            m1 = 0;
            for (int n1 = 0; n1 < n[1]; n1++)
                for (int k = 0; k < m[1]; k++)
                {
                    zones[1].surfaces[4].windows[m1] = new EPfenestrationsurface();
                    zones[1].surfaces[4].nwindows++;
                    zones[1].surfaces[4].windows[m1].name = zones[1].surfaces[4].surfacename + "_Window " + m1;
                    zones[1].surfaces[4].windows[m1].surfacetype = SurfaceType.Window; //window type
                    zones[1].surfaces[4].windows[m1].buildingsurfacename = zones[1].surfaces[4].surfacename;
                    zones[1].surfaces[4].windows[m1].viewfactor = -999; //always calculate view factor during simulation
                    zones[1].surfaces[4].windows[m1].viewfactorauto = "autocalculate";
                    zones[1].surfaces[4].windows[m1].multiplier = 1;
                    zones[1].surfaces[4].windows[m1].nvertices = 4;
                    // Perimeter 2 uses the same x band as Perimeter 1. Its strip is y from width -
                    // extparm to width, filled downward from y = width.
                    double xleft = (length - 2 * extparm - m[1] * Lw[1]) / (m[1] + 1);
                    double yleft = (extparm - n[1] * Ww[1]) / (n[1] + 1);
                    zones[1].surfaces[4].windows[m1].vertex[0, 0] = extparm + (k + 1) * xleft + k * Lw[1];
                    zones[1].surfaces[4].windows[m1].vertex[0, 1] = width - ((n1 + 1) * yleft + n1 * Ww[1]);
                    zones[1].surfaces[4].windows[m1].vertex[0, 2] = roofheight;
                    zones[1].surfaces[4].windows[m1].vertex[1, 0] = zones[1].surfaces[4].windows[m1].vertex[0, 0];
                    zones[1].surfaces[4].windows[m1].vertex[1, 1] = zones[1].surfaces[4].windows[m1].vertex[0, 1] - Ww[1];
                    zones[1].surfaces[4].windows[m1].vertex[1, 2] = roofheight;
                    zones[1].surfaces[4].windows[m1].vertex[2, 0] = zones[1].surfaces[4].windows[m1].vertex[1, 0] + Lw[1];
                    zones[1].surfaces[4].windows[m1].vertex[2, 1] = zones[1].surfaces[4].windows[m1].vertex[1, 1];
                    zones[1].surfaces[4].windows[m1].vertex[2, 2] = roofheight;
                    zones[1].surfaces[4].windows[m1].vertex[3, 0] = zones[1].surfaces[4].windows[m1].vertex[2, 0];
                    zones[1].surfaces[4].windows[m1].vertex[3, 1] = zones[1].surfaces[4].windows[m1].vertex[0, 1];
                    zones[1].surfaces[4].windows[m1].vertex[3, 2] = roofheight;
                    m1++;
                }
            m1 = 0;
            for (int n1 = 0; n1 < n[2]; n1++)
                for (int k = 0; k < m[2]; k++)
                {
                    zones[2].surfaces[4].windows[m1] = new EPfenestrationsurface();
                    zones[2].surfaces[4].nwindows++;
                    zones[2].surfaces[4].windows[m1].name = zones[2].surfaces[4].surfacename + "_Window " + m1;
                    zones[2].surfaces[4].windows[m1].surfacetype = SurfaceType.Window; //window type
                    zones[2].surfaces[4].windows[m1].buildingsurfacename = zones[2].surfaces[4].surfacename;
                    zones[2].surfaces[4].windows[m1].viewfactor = -999; //always calculate view factor during simulation
                    zones[2].surfaces[4].windows[m1].viewfactorauto = "autocalculate";
                    zones[2].surfaces[4].windows[m1].multiplier = 1;
                    zones[2].surfaces[4].windows[m1].nvertices = 4;
                    // Perimeter 3's strip is x from 0 to extparm across y from extparm to width -
                    // extparm. Columns run along x within the strip depth, and rows run down from
                    // y = width - extparm.
                    double xleft = (extparm - m[2] * Lw[2]) / (m[2] + 1);
                    double yleft = (width - 2 * extparm - n[2] * Ww[2]) / (n[2] + 1);
                    zones[2].surfaces[4].windows[m1].vertex[0, 0] = (k + 1) * xleft + k * Lw[2];
                    zones[2].surfaces[4].windows[m1].vertex[0, 1] = width - extparm - ((n1 + 1) * yleft + n1 * Ww[2]);
                    zones[2].surfaces[4].windows[m1].vertex[0, 2] = roofheight;
                    zones[2].surfaces[4].windows[m1].vertex[1, 0] = zones[2].surfaces[4].windows[m1].vertex[0, 0];
                    zones[2].surfaces[4].windows[m1].vertex[1, 1] = zones[2].surfaces[4].windows[m1].vertex[0, 1] - Ww[2];
                    zones[2].surfaces[4].windows[m1].vertex[1, 2] = roofheight;
                    zones[2].surfaces[4].windows[m1].vertex[2, 0] = zones[2].surfaces[4].windows[m1].vertex[1, 0] + Lw[2];
                    zones[2].surfaces[4].windows[m1].vertex[2, 1] = zones[2].surfaces[4].windows[m1].vertex[1, 1];
                    zones[2].surfaces[4].windows[m1].vertex[2, 2] = roofheight;
                    zones[2].surfaces[4].windows[m1].vertex[3, 0] = zones[2].surfaces[4].windows[m1].vertex[2, 0];
                    zones[2].surfaces[4].windows[m1].vertex[3, 1] = zones[2].surfaces[4].windows[m1].vertex[0, 1];
                    zones[2].surfaces[4].windows[m1].vertex[3, 2] = roofheight;
                    m1++;
                }
            m1 = 0;
            for (int n1 = 0; n1 < n[3]; n1++)
                for (int k = 0; k < m[3]; k++)
                {
                    zones[3].surfaces[4].windows[m1] = new EPfenestrationsurface();
                    zones[3].surfaces[4].nwindows++;
                    zones[3].surfaces[4].windows[m1].name = zones[3].surfaces[4].surfacename + "_Window " + m1;
                    zones[3].surfaces[4].windows[m1].surfacetype = SurfaceType.Window; //window type
                    zones[3].surfaces[4].windows[m1].buildingsurfacename = zones[3].surfaces[4].surfacename;
                    zones[3].surfaces[4].windows[m1].viewfactor = -999; //always calculate view factor during simulation
                    zones[3].surfaces[4].windows[m1].viewfactorauto = "autocalculate";
                    zones[3].surfaces[4].windows[m1].multiplier = 1;
                    zones[3].surfaces[4].windows[m1].nvertices = 4;
                    double xleft = (extparm - m[3] * Lw[3]) / (m[3] + 1);
                    double yleft = (width - 2 * extparm - n[3] * Ww[3]) / (n[3] + 1);
                    // Perimeter 4 mirrors Perimeter 3 in the strip x from length - extparm to
                    // length. Columns start at length - extparm plus the gap.
                    zones[3].surfaces[4].windows[m1].vertex[0, 0] = length - extparm + (k + 1) * xleft + k * Lw[3];
                    zones[3].surfaces[4].windows[m1].vertex[0, 1] = width - extparm - ((n1 + 1) * yleft + n1 * Ww[3]);
                    zones[3].surfaces[4].windows[m1].vertex[0, 2] = roofheight;
                    zones[3].surfaces[4].windows[m1].vertex[1, 0] = zones[3].surfaces[4].windows[m1].vertex[0, 0];
                    zones[3].surfaces[4].windows[m1].vertex[1, 1] = zones[3].surfaces[4].windows[m1].vertex[0, 1] - Ww[3];
                    zones[3].surfaces[4].windows[m1].vertex[1, 2] = roofheight;
                    zones[3].surfaces[4].windows[m1].vertex[2, 0] = zones[3].surfaces[4].windows[m1].vertex[1, 0] + Lw[3];
                    zones[3].surfaces[4].windows[m1].vertex[2, 1] = zones[3].surfaces[4].windows[m1].vertex[1, 1];
                    zones[3].surfaces[4].windows[m1].vertex[2, 2] = roofheight;
                    zones[3].surfaces[4].windows[m1].vertex[3, 0] = zones[3].surfaces[4].windows[m1].vertex[2, 0];
                    zones[3].surfaces[4].windows[m1].vertex[3, 1] = zones[3].surfaces[4].windows[m1].vertex[0, 1];
                    zones[3].surfaces[4].windows[m1].vertex[3, 2] = roofheight;
                    m1++;
                }
            m1 = 0;
            for (int n1 = 0; n1 < n[4]; n1++)
                for (int k = 0; k < m[4]; k++)
                {
                    zones[4].surfaces[4].windows[m1] = new EPfenestrationsurface();
                    zones[4].surfaces[4].nwindows++;
                    zones[4].surfaces[4].windows[m1].name = zones[4].surfaces[4].surfacename + "_Window " + m1;
                    zones[4].surfaces[4].windows[m1].surfacetype = SurfaceType.Window; //window type
                    zones[4].surfaces[4].windows[m1].buildingsurfacename = zones[4].surfaces[4].surfacename;
                    zones[4].surfaces[4].windows[m1].viewfactor = -999; //always calculate view factor during simulation
                    zones[4].surfaces[4].windows[m1].viewfactorauto = "autocalculate";
                    zones[4].surfaces[4].windows[m1].multiplier = 1;
                    zones[4].surfaces[4].windows[m1].nvertices = 4;
                    // The core takes the inner rectangle x from extparm to length - extparm and y
                    // from extparm to width - extparm, with rows running down from y = width -
                    // extparm.
                    double xleft = (length - 2 * extparm - m[4] * Lw[4]) / (m[4] + 1);
                    double yleft = (width - 2 * extparm - n[4] * Ww[4]) / (n[4] + 1);
                    zones[4].surfaces[4].windows[m1].vertex[0, 0] = extparm + (k + 1) * xleft + k * Lw[4];
                    zones[4].surfaces[4].windows[m1].vertex[0, 1] = width - extparm - ((n1 + 1) * yleft + n1 * Ww[4]);
                    zones[4].surfaces[4].windows[m1].vertex[0, 2] = roofheight;
                    zones[4].surfaces[4].windows[m1].vertex[1, 0] = zones[4].surfaces[4].windows[m1].vertex[0, 0];
                    zones[4].surfaces[4].windows[m1].vertex[1, 1] = zones[4].surfaces[4].windows[m1].vertex[0, 1] - Ww[4];
                    zones[4].surfaces[4].windows[m1].vertex[1, 2] = roofheight;
                    zones[4].surfaces[4].windows[m1].vertex[2, 0] = zones[4].surfaces[4].windows[m1].vertex[1, 0] + Lw[4];
                    zones[4].surfaces[4].windows[m1].vertex[2, 1] = zones[4].surfaces[4].windows[m1].vertex[1, 1];
                    zones[4].surfaces[4].windows[m1].vertex[2, 2] = roofheight;
                    zones[4].surfaces[4].windows[m1].vertex[3, 0] = zones[4].surfaces[4].windows[m1].vertex[2, 0];
                    zones[4].surfaces[4].windows[m1].vertex[3, 1] = zones[4].surfaces[4].windows[m1].vertex[0, 1];
                    zones[4].surfaces[4].windows[m1].vertex[3, 2] = roofheight;
                    m1++;
                }
        }


        //five zones
        public EPZone[] zones = new EPZone[5];
        /// <summary>
        /// Created with the object, but setupnomenclature fills its 14 surfaces only when
        /// plenumflag is set.
        /// </summary>
        public plenum14surface plenum = new plenum14surface();
        /// <summary>
        /// Created with the object, but setupnomenclature fills its 10 surfaces only when
        /// plenum10flag is set.
        /// </summary>
        public plenum10surface plenum10 = new plenum10surface();
        /// <summary>
        /// Created with the object, but setupnomenclature fills its 10 surfaces only when
        /// basementflag is set. It is the one part midfloormultiply leaves alone.
        /// </summary>
        public basement bsmt = new basement();

        //window parameters of the four exterior surfaces
        public int[] windown = new int[4];
        /// <summary>
        /// windowheight and windowwidth, with windown, hold the last per-wall arguments of
        /// setupwindows, indexed by perimeter zone 0 to 3.
        /// </summary>
        public double[] windowheight = new double[4];
        public double[] windowwidth = new double[4];
    }
}
