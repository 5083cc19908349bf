/*
 * Builds the EnergyPlus zones and surfaces for one L-shaped level. The level has six perimeter
 * zones along the outer edges and two core zones that split the inner L along a diagonal. It can
 * also have a plenum, either a 22-surface one with eight ceilings or a 15-surface one capped by
 * one roof polygon, and a basement. setparameters stores the dimensions and picks the plenum kind.
 * setupnomenclature then creates and names every surface and links each shared wall, ceiling and
 * plenum floor to its partner by name. The vertex methods fill coordinates from one table of 12
 * floor points plus the same 12 raised by a height. The define, above, below, multiplier and
 * window methods then adjust ceilings, floors, repeats and exterior glazing.
 */
using System;
using System.Linq;
using System.Text;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// All state is public: the dimension fields written by setparameters, and the zones, plenum13,
    /// plenum20 and bsmt objects declared near the end of the class, which every other method reads
    /// or fills.
    /// </summary>
    public class Lshapefloorwithplenum
    {
        //this is the "L - shape" floor with exterior perimeter zones, interior cores, and a plenum that is optional
        public double height;
        public double length;
        public double width;
        public double extparm;
        /// <summary>
        /// Copied into the ceilingheight of whichever plenum is created.
        /// </summary>
        public double plenumheight;
        public double end1;
        public double end2;
        public string levelname;
        /// <summary>
        /// Copied into the basement's ceilingheight when basementflag is set.
        /// </summary>
        public double basementheight;
        public bool basementflag;
        /// <summary>
        /// Set when setparameters gets plenumin 2; selects the plenum whose top is one outdoor roof
        /// polygon (surface 6) over seven-plus-eight other surfaces.
        /// </summary>
        public bool plenum13flag;
        /// <summary>
        /// Set when setparameters gets plenumin 1; selects the plenum with six walls, eight
        /// ceilings and eight floors. setparameters never sets both flags.
        /// </summary>
        public bool plenum20flag;



        /// <summary>
        /// Must run before setupnomenclature, which reads the flags and heights stored here.
        /// plenumin 0 clears both plenum flags, 1 sets plenum20flag and 2 sets plenum13flag. Any
        /// other value leaves the flags as they were, which is false on a fresh object.
        /// </summary>
        public void setparameters(double inlength, double inwidth, double inheight, double inext,
                    int plenumin, double inplenumheight, bool bbasementin, double inbasementheight,
                    double inend1, double inend2)
        {
            // NOTE THAT X is along <end2> and Y is along <end1>

            length = inlength;
            width = inwidth;
            height = inheight;
            extparm = inext;
            plenumheight = inplenumheight;
            basementheight = inbasementheight;
            basementflag = bbasementin;
            end1 = inend1;
            end2 = inend2;

            if (plenumin == 0)
            {
                plenum13flag = false;
                plenum20flag = false;
            }
            else if (plenumin == 1)
            {
                plenum20flag = true;
                plenum13flag = false;
            }
            else if (plenumin == 2)
            {
                plenum20flag = false;
                plenum13flag = true;
            }


        }
        /// <summary>
        /// Must run after setparameters and before any vertex, define, multiplier or window method,
        /// because it creates the surface objects those methods write into. It works in three
        /// passes: create, name, then set boundary conditions. The last pass looks up partner
        /// names, so every name must exist before it.
        /// </summary>
        public void setupnomenclature(string inlevelname)
        {
            // first, the zones and surfaces are there and named

            for (int i = 0; i < 8; i++)
            {
                // Every zone uses a fixed layout: indexes 0 to 3 are walls, 4 is the ceiling and 5
                // is the floor. All later loops and the vertex tables rely on this order.
                zones[i] = new EPZone();
                zones[i].nsurfaces = 6;
                for (int j = 0; j < 6; j++)
                {
                    zones[i].surfaces[j] = new EPBuildingSurface_Detailed();
                }
                zones[i].ceilingheight = height;
            }
            if (plenum13flag)
            {
                // Surface layout of this plenum: 0 to 5 are exterior walls, 6 is the roof, and 7
                // to 14 are floors lying over the eight zones in zone order.
                plenum13.nsurfaces = 15;
                for (int k = 0; k < 15; k++)
                {
                    plenum13.surfaces[k] = new EPBuildingSurface_Detailed();
                }
                plenum13.ceilingheight = plenumheight;
            }
            if (plenum20flag)
            {
                // Surface layout of this plenum: 0 to 5 are exterior walls, 6 to 13 are ceilings
                // and 14 to 21 are floors, with each group of eight in zone order.
                plenum20.nsurfaces = 22;
                for (int k = 0; k < 22; k++)
                {
                    plenum20.surfaces[k] = new EPBuildingSurface_Detailed();
                }
                plenum20.ceilingheight = plenumheight;
            }
            if (basementflag)
            {
                // Basement layout: 0 to 5 are walls, 6 to 13 are ceilings under the eight zones in
                // zone order, and 14 is a single floor.
                bsmt.nsurfaces = 15;
                for (int k = 0; k < 15; k++)
                {
                    bsmt.surfaces[k] = new EPBuildingSurface_Detailed();
                }
                bsmt.ceilingheight = basementheight;
            }


            levelname = inlevelname;
            // With levelname "Level2" this gives "Level2_Perimeter 1" through "Level2_Perimeter
            // 6", and then the two cores below.
            for (int i = 0; i < 6; i++)
            {
                zones[i].zonename = levelname + "_Perimeter " + Convert.ToString(i + 1);
            }
            zones[6].zonename = levelname + "_Core 1";
            zones[7].zonename = levelname + "_Core 2";

            if (plenum13flag)
            {
                // Both plenum kinds share the same zone name; only one of them is created on a
                // level.
                plenum13.zonename = levelname + "_Plenum";
            }

            if (plenum20flag)
            {
                plenum20.zonename = levelname + "_Plenum";
            }

            if (basementflag)
            {
                // Unlike the other zones, the basement name carries no level prefix.
                bsmt.zonename = "Basement level";
            }

            // Now, the lines that connect the Ith thing with the Jth thing are denoted
            // by (i,j) --> matrix[i,j]... there are (8x4) things, so here we go with matrix[8,4].
            // There are 8 object of corners to connect and 4 such connections for each object
            // Objects are counted in order: 6 perimeter, then 7 and 8 as cores, then 9 as the exterior

            int[,] matrix;
            // Row i describes zone i+1. Column j holds the 1-based number of the zone on the other
            // side of wall j, and 9 means outdoors. Every perimeter row has 9 in column 3, so wall
            // 3 is always the exterior wall that setupwindows glazes. The core rows contain no 9.
            matrix = new int[8, 4];

            // Example: Perimeter 1 touches Perimeter 6 through wall 0, Perimeter 2 through wall 1,
            // Core 1 through wall 2, and outdoors through wall 3.
            matrix[0, 0] = 6; matrix[0, 1] = 2; matrix[0, 2] = 7; matrix[0, 3] = 9;
            matrix[1, 0] = 1; matrix[1, 1] = 3; matrix[1, 2] = 7; matrix[1, 3] = 9;
            matrix[2, 0] = 4; matrix[2, 1] = 2; matrix[2, 2] = 7; matrix[2, 3] = 9;
            matrix[3, 0] = 3; matrix[3, 1] = 5; matrix[3, 2] = 8; matrix[3, 3] = 9;
            matrix[4, 0] = 6; matrix[4, 1] = 4; matrix[4, 2] = 8; matrix[4, 3] = 9;
            matrix[5, 0] = 1; matrix[5, 1] = 5; matrix[5, 2] = 8; matrix[5, 3] = 9;
            matrix[6, 0] = 1; matrix[6, 1] = 3; matrix[6, 2] = 8; matrix[6, 3] = 2;
            matrix[7, 0] = 6; matrix[7, 1] = 4; matrix[7, 2] = 7; matrix[7, 3] = 5;

            // now the surfaces are named

            string[] setv;
            // setv is 0-based while the matrix values are 1-based, so a neighbour's label is
            // setv[matrix[i, j] - 1].
            setv = new string[9];
            for (int i = 0; i < 6; i++)
            {
                setv[i] = "Perimeter " + Convert.ToString(i + 1);
            }
            setv[6] = "Core 1";
            setv[7] = "Core 2";
            setv[8] = "Exterior";

            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    zones[i].surfaces[j].zonename = zones[i].zonename;
                    if (matrix[i, j] <= 8)
                    {
                        // For i=0, j=0 with levelname "Level2" this gives "Level2_Perimeter
                        // 1_Interior_Perimeter 1_Perimeter 6". Each direction of a shared wall
                        // gets its own name.
                        zones[i].surfaces[j].surfacename = zones[i].zonename + "_Interior_" + setv[i] + "_" + setv[matrix[i, j] - 1];
                    }
                    else if (matrix[i, j] == 9)
                    {
                        // Each perimeter zone has exactly one outdoor wall, so this name is unique
                        // per zone.
                        zones[i].surfaces[j].surfacename = zones[i].zonename + "_Exterior";
                    }
                }
                for (int j = 4; j < 6; j++)
                {
                    zones[i].surfaces[j].zonename = zones[i].zonename;
                    if (j == 4)
                    {
                        // Ceiling and floor names are fixed suffixes. The ceiling is always index
                        // 4 and the floor index 5, which the boundary pass and the define methods
                        // address directly.
                        zones[i].surfaces[j].surfacename = zones[i].zonename + "_Ceiling";
                    }
                    else if (j == 5)
                    {
                        zones[i].surfaces[j].surfacename = zones[i].zonename + "_Floor";
                    }
                }
            }
            // and now for the plenum! including all the parts!

            // exterior
            if (plenum13flag)
            {
                // No separator is added here, so the result reads e.g. "Level2_PlenumExterior_1".
                plenum13.surfaces[0].surfacename = plenum13.zonename + "Exterior_1";
                plenum13.surfaces[1].surfacename = plenum13.zonename + "Exterior_2";
                plenum13.surfaces[2].surfacename = plenum13.zonename + "Exterior_3";
                plenum13.surfaces[3].surfacename = plenum13.zonename + "Exterior_4";
                plenum13.surfaces[4].surfacename = plenum13.zonename + "Exterior_5";
                plenum13.surfaces[5].surfacename = plenum13.zonename + "Exterior_6";
                // roof
                plenum13.surfaces[6].surfacename = plenum13.zonename + "Ceiling";
                // floors
                plenum13.surfaces[7].surfacename = plenum13.zonename + "Floor_1";
                plenum13.surfaces[8].surfacename = plenum13.zonename + "Floor_2";
                plenum13.surfaces[9].surfacename = plenum13.zonename + "Floor_3";
                plenum13.surfaces[10].surfacename = plenum13.zonename + "Floor_4";
                plenum13.surfaces[11].surfacename = plenum13.zonename + "Floor_5";
                plenum13.surfaces[12].surfacename = plenum13.zonename + "Floor_6";
                // Floors 7 to 14 follow zone order, so index 13 sits over zone index 6 (Core 1)
                // and index 14 over Core 2.
                plenum13.surfaces[13].surfacename = plenum13.zonename + "Floor_Core1";
                plenum13.surfaces[14].surfacename = plenum13.zonename + "Floor_Core2";
            }
            if (plenum20flag)
            {
                // exterior walls
                plenum20.surfaces[0].surfacename = plenum20.zonename + "Exterior_1";
                plenum20.surfaces[1].surfacename = plenum20.zonename + "Exterior_2";
                plenum20.surfaces[2].surfacename = plenum20.zonename + "Exterior_3";
                plenum20.surfaces[3].surfacename = plenum20.zonename + "Exterior_4";
                plenum20.surfaces[4].surfacename = plenum20.zonename + "Exterior_5";
                plenum20.surfaces[5].surfacename = plenum20.zonename + "Exterior_6";
                // ceiling
                plenum20.surfaces[6].surfacename = plenum20.zonename + "Ceiling_1";
                plenum20.surfaces[7].surfacename = plenum20.zonename + "Ceiling_2";
                plenum20.surfaces[8].surfacename = plenum20.zonename + "Ceiling_3";
                plenum20.surfaces[9].surfacename = plenum20.zonename + "Ceiling_4";
                plenum20.surfaces[10].surfacename = plenum20.zonename + "Ceiling_5";
                plenum20.surfaces[11].surfacename = plenum20.zonename + "Ceiling_6";
                plenum20.surfaces[12].surfacename = plenum20.zonename + "Ceiling_Core1";
                plenum20.surfaces[13].surfacename = plenum20.zonename + "Ceiling_Core2";
                // floor
                plenum20.surfaces[14].surfacename = plenum20.zonename + "Floor_1";
                plenum20.surfaces[15].surfacename = plenum20.zonename + "Floor_2";
                plenum20.surfaces[16].surfacename = plenum20.zonename + "Floor_3";
                plenum20.surfaces[17].surfacename = plenum20.zonename + "Floor_4";
                plenum20.surfaces[18].surfacename = plenum20.zonename + "Floor_5";
                plenum20.surfaces[19].surfacename = plenum20.zonename + "Floor_6";
                plenum20.surfaces[20].surfacename = plenum20.zonename + "Floor_Core1";
                plenum20.surfaces[21].surfacename = plenum20.zonename + "Floor_Core2";
            }
            // and the basement

            if (basementflag)
            {
                // exterior
                bsmt.surfaces[0].surfacename = bsmt.zonename + "Exterior_1";
                bsmt.surfaces[1].surfacename = bsmt.zonename + "Exterior_2";
                bsmt.surfaces[2].surfacename = bsmt.zonename + "Exterior_3";
                bsmt.surfaces[3].surfacename = bsmt.zonename + "Exterior_4";
                bsmt.surfaces[4].surfacename = bsmt.zonename + "Exterior_5";
                bsmt.surfaces[5].surfacename = bsmt.zonename + "Exterior_6";
                // ceiling
                bsmt.surfaces[6].surfacename = bsmt.zonename + "Ceiling_1";
                bsmt.surfaces[7].surfacename = bsmt.zonename + "Ceiling_2";
                bsmt.surfaces[8].surfacename = bsmt.zonename + "Ceiling_3";
                bsmt.surfaces[9].surfacename = bsmt.zonename + "Ceiling_4";
                bsmt.surfaces[10].surfacename = bsmt.zonename + "Ceiling_5";
                bsmt.surfaces[11].surfacename = bsmt.zonename + "Ceiling_6";
                bsmt.surfaces[12].surfacename = bsmt.zonename + "Ceiling_Core1";
                bsmt.surfaces[13].surfacename = bsmt.zonename + "Ceiling_Core2";
                // floor
                bsmt.surfaces[14].surfacename = bsmt.zonename + "Floor";
            }

            // Now that all the surfaces have been named, bit-banging time! Their own, and what's next to them.

            // First parameters for the surfaces that are in the perimeter and core
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (matrix[i, j] <= 8)
                    {
                        // A shared wall points at its twin on the neighbouring zone.
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Surface;
                        // matrixinverse finds which wall of the neighbour faces back toward zone
                        // i+1. Example: zone 1 wall 0 has neighbour 6; row 5 has 1 in column 0, so
                        // the partner is Perimeter 6's wall 0, and that wall points back here the
                        // same way.
                        zones[i].surfaces[j].outsideboundaryconditionobject = zones[matrix[i, j] - 1].surfaces[matrixinverse(i, j, matrix)].surfacename;
                        zones[i].surfaces[j].windexposure = WindExposure.NoWind;
                        zones[i].surfaces[j].sunexposure = SunExposure.NoSun;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Wall;
                        zones[i].surfaces[j].viewfactor = -1001.0;
                    }
                    else if (matrix[i, j] == 9)
                    {
                        // Outdoor walls have no partner object. Only these walls, and the plenum
                        // walls and roof, are exposed to sun and wind.
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Outdoors;
                        zones[i].surfaces[j].outsideboundaryconditionobject = "";
                        zones[i].surfaces[j].windexposure = WindExposure.Windexposed;
                        zones[i].surfaces[j].sunexposure = SunExposure.Sunexposed;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Wall;
                        zones[i].surfaces[j].viewfactor = -1001.0;
                    }
                }

                for (int j = 4; j < 6; j++)
                {
                    if (j == 4)
                    {
                        zones[i].surfaces[j].windexposure = WindExposure.NoWind;
                        zones[i].surfaces[j].sunexposure = SunExposure.NoSun;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Ceiling;
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Surface;
                        if (plenum13flag)
                        {
                            // Zone i's ceiling pairs with plenum13 floor i+7, so Core 2 (i=7)
                            // links to "..._PlenumFloor_Core2" at index 14.
                            zones[i].surfaces[j].outsideboundaryconditionobject = plenum13.surfaces[i + 7].surfacename;
                        }
                        else if (plenum20flag)
                        {
                            // Zone i's ceiling pairs with plenum20 floor i+14, which mirrors the
                            // plenum floor loop further down.
                            zones[i].surfaces[j].outsideboundaryconditionobject = plenum20.surfaces[i + 14].surfacename;
                        }
                        else
                        {
                            // With no plenum, the ceiling keeps boundary condition Surface but has no
                            // object. It is filled in later by defineabove, aboveroof or
                            // aboveabstractnoplenum.
                            zones[i].surfaces[j].outsideboundaryconditionobject = "";
                        }
                        zones[i].surfaces[j].viewfactor = -1001.0;
                    }
                    if (j == 5)
                    {
                        zones[i].surfaces[j].windexposure = WindExposure.NoWind;
                        zones[i].surfaces[j].sunexposure = SunExposure.NoSun;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Floor;
                        // Floors start with boundary condition Ground and no object. definebelow or
                        // belowabstract replace this for floors that sit above another zone.
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Ground;
                        zones[i].surfaces[j].outsideboundaryconditionobject = "";
                        zones[i].surfaces[j].viewfactor = -1001.0;
                    }

                }
            }

            // plenum parameters
            if (plenum20flag)
            {
                // exterior walls
                for (int i = 0; i < 6; i++)
                {
                    // Sets the plenum's own zone name on each surface, which the zone surfaces
                    // received in the naming loop instead.
                    plenum20.surfaces[i].zonename = plenum20.zonename;
                    plenum20.surfaces[i].outsideboundarycondition = Outside.Outdoors;
                    plenum20.surfaces[i].outsideboundaryconditionobject = "";
                    plenum20.surfaces[i].windexposure = WindExposure.Windexposed;
                    plenum20.surfaces[i].sunexposure = SunExposure.Sunexposed;
                    plenum20.surfaces[i].viewfactor = -1001.0;
                    plenum20.surfaces[i].surfacetype = SurfaceType.Wall;

                }
                // ceiling
                for (int i = 6; i < 14; i++)
                {
                    plenum20.surfaces[i].zonename = plenum20.zonename;
                    // The ceilings stay Surface with an empty partner until defineaboveplenum
                    // supplies the names from the level above.
                    plenum20.surfaces[i].outsideboundarycondition = Outside.Surface;
                    plenum20.surfaces[i].outsideboundaryconditionobject = "";
                    plenum20.surfaces[i].windexposure = WindExposure.NoWind;
                    plenum20.surfaces[i].sunexposure = SunExposure.NoSun;
                    plenum20.surfaces[i].viewfactor = -1001.0;
                    plenum20.surfaces[i].surfacetype = SurfaceType.Ceiling;
                }
                // floor
                for (int i = 14; i < 22; i++)
                {
                    plenum20.surfaces[i].zonename = plenum20.zonename;
                    plenum20.surfaces[i].outsideboundarycondition = Outside.Surface;
                    // Floor i points back at zone i-14's ceiling, completing the pair set by the
                    // zone ceiling branch above.
                    plenum20.surfaces[i].outsideboundaryconditionobject = zones[i - 14].surfaces[4].surfacename;
                    plenum20.surfaces[i].windexposure = WindExposure.NoWind;
                    plenum20.surfaces[i].sunexposure = SunExposure.NoSun;
                    plenum20.surfaces[i].viewfactor = -1001.0;
                    plenum20.surfaces[i].surfacetype = SurfaceType.Floor;
                }
            }

            if (plenum13flag)
            {
                // exterior walls
                for (int i = 0; i < 6; i++)
                {
                    plenum13.surfaces[i].zonename = plenum13.zonename;
                    plenum13.surfaces[i].outsideboundarycondition = Outside.Outdoors;
                    plenum13.surfaces[i].outsideboundaryconditionobject = "";
                    plenum13.surfaces[i].windexposure = WindExposure.Windexposed;
                    plenum13.surfaces[i].sunexposure = SunExposure.Sunexposed;
                    plenum13.surfaces[i].viewfactor = -1001.0;
                    plenum13.surfaces[i].surfacetype = SurfaceType.Wall;
                }

                // the roof
                plenum13.surfaces[6].zonename = plenum13.zonename;
                plenum13.surfaces[6].outsideboundarycondition = Outside.Outdoors;
                plenum13.surfaces[6].outsideboundaryconditionobject = "";
                plenum13.surfaces[6].windexposure = WindExposure.Windexposed;
                plenum13.surfaces[6].sunexposure = SunExposure.Sunexposed;
                plenum13.surfaces[6].viewfactor = -1001.0;
                plenum13.surfaces[6].surfacetype = SurfaceType.Roof;

                // the floors
                for (int i = 7; i < 15; i++)
                {
                    plenum13.surfaces[i].zonename = plenum13.zonename;
                    plenum13.surfaces[i].outsideboundarycondition = Outside.Surface;
                    // Floor i points back at zone i-7's ceiling, so each zone ceiling and plenum
                    // floor name each other.
                    plenum13.surfaces[i].outsideboundaryconditionobject = zones[i - 7].surfaces[4].surfacename;
                    plenum13.surfaces[i].windexposure = WindExposure.NoWind;
                    plenum13.surfaces[i].sunexposure = SunExposure.NoSun;
                    plenum13.surfaces[i].viewfactor = -1001.0;
                    plenum13.surfaces[i].surfacetype = SurfaceType.Floor;
                }
            }

            // basement parameters
            if (basementflag)
            {
                // exterior
                for (int i = 0; i < 6; i++)
                {
                    // Assigns the basement zone name to each wall, as the plenum loops do for
                    // their surfaces.
                    bsmt.surfaces[i].zonename = bsmt.zonename;
                    // Basement walls use the same boundary condition Ground as the zone floors.
                    bsmt.surfaces[i].outsideboundarycondition = Outside.Ground;
                    bsmt.surfaces[i].outsideboundaryconditionobject = "";
                    bsmt.surfaces[i].surfacetype = SurfaceType.Wall;
                    bsmt.surfaces[i].windexposure = WindExposure.NoWind;
                    bsmt.surfaces[i].sunexposure = SunExposure.NoSun;
                    bsmt.surfaces[i].viewfactor = -1001.0;
                }
                // ceiling
                for (int i = 6; i < 14; i++)
                {
                    bsmt.surfaces[i].zonename = bsmt.zonename;
                    // The ceilings start with an empty partner; defineabovebasement fills them
                    // with names from the level above.
                    bsmt.surfaces[i].outsideboundarycondition = Outside.Surface;
                    bsmt.surfaces[i].outsideboundaryconditionobject = "";
                    bsmt.surfaces[i].windexposure = WindExposure.NoWind;
                    bsmt.surfaces[i].sunexposure = SunExposure.NoSun;
                    bsmt.surfaces[i].viewfactor = -1001.0;
                    bsmt.surfaces[i].surfacetype = SurfaceType.Ceiling;
                }
                // floor
                bsmt.surfaces[14].zonename = bsmt.zonename;
                // The basement floor rests on Ground, like its walls.
                bsmt.surfaces[14].outsideboundarycondition = Outside.Ground;
                bsmt.surfaces[14].outsideboundaryconditionobject = "";
                bsmt.surfaces[14].windexposure = WindExposure.NoWind;
                bsmt.surfaces[14].sunexposure = SunExposure.NoSun;
                bsmt.surfaces[14].viewfactor = -1001.0;
                bsmt.surfaces[14].surfacetype = SurfaceType.Floor;
            }
        }
        /// <summary>
        /// Makes each zone ceiling an outdoor roof. It changes only the condition, exposures and
        /// type; outsideboundaryconditionobject keeps what setupnomenclature gave it, which is
        /// empty when neither plenum flag is set.
        /// </summary>
        public void aboveroof()
        {
            // This changes the exposure of all the roofs to outdoor air sun/wind
            for (int i = 0; i < 8; i++)
            {
                zones[i].surfaces[4].outsideboundarycondition = Outside.Outdoors;
                zones[i].surfaces[4].windexposure = WindExposure.Windexposed;
                zones[i].surfaces[4].sunexposure = SunExposure.Sunexposed;
                zones[i].surfaces[4].surfacetype = SurfaceType.Roof;
            }
        }
        /// <summary>
        /// Links plenum20 ceilings 6 to 13 to abovesurfacenames[0] to [7] in zone order, so the
        /// array needs at least eight entries. It writes into surfaces that setupnomenclature
        /// creates only when plenum20flag is set.
        /// </summary>
        public void defineaboveplenum(string[] abovesurfacenames)
        {
            for (int i = 6; i < 14; i++)
            {
                plenum20.surfaces[i].outsideboundaryconditionobject = abovesurfacenames[i - 6];
            }
        }
        /// <summary>
        /// Entry i becomes the partner of zone i's ceiling; the boundary condition stays Surface as
        /// setupnomenclature set it. Needs at least eight names, in zone order.
        /// </summary>
        public void defineabove(string[] abovesurfacenames)
        {
            // Useless for first floor, but damn useful for others.
            for (int i = 0; i < 8; i++)
            {
                zones[i].surfaces[4].outsideboundaryconditionobject = abovesurfacenames[i];
            }
        }
        /// <summary>
        /// Sets each zone floor to an interior boundary (Surface), pointing at the given
        /// surface below, in zone order.
        /// </summary>
        public void definebelow(string[] belowsurfacenames)
        {
            // Replaces the Ground condition that setupnomenclature gives every zone floor. A
            // shorter array than eight raises IndexOutOfRangeException partway, after some floors
            // have already changed.
            for (int i = 0; i < 8; i++)
            {
                zones[i].surfaces[5].outsideboundarycondition = Outside.Surface;
                zones[i].surfaces[5].outsideboundaryconditionobject = belowsurfacenames[i];
            }
        }
        /// <summary>
        /// Same pattern as defineaboveplenum, but for basement ceilings 6 to 13. These exist only
        /// when basementflag was set before setupnomenclature.
        /// </summary>
        public void defineabovebasement(string[] abovesurfacenames)
        {
            for (int i = 6; i < 14; i++)
            {
                bsmt.surfaces[i].outsideboundaryconditionobject = abovesurfacenames[i - 6];
            }
        }
        /// <summary>
        /// Turns the plenum13 roof into a ceiling whose partner is its own name, so no outdoor
        /// exposure and no surface on another level is involved. Its six-vertex shape from
        /// setupplenum13vertices is unchanged.
        /// </summary>
        public void aboveabstractplenum()
        {
            plenum13.surfaces[6].outsideboundarycondition = Outside.Surface;
            plenum13.surfaces[6].surfacetype = SurfaceType.Ceiling;
            plenum13.surfaces[6].outsideboundaryconditionobject = plenum13.surfaces[6].surfacename;
        }
        /// <summary>
        /// Same self-link for each zone ceiling, used when there is no plenum above. The type
        /// changes from whatever aboveroof may have set back to Ceiling.
        /// </summary>
        public void aboveabstractnoplenum()
        {
            for (int i = 0; i < 8; i++)
            {
                zones[i].surfaces[4].surfacetype = SurfaceType.Ceiling;
                zones[i].surfaces[4].outsideboundarycondition = Outside.Surface;
                zones[i].surfaces[4].outsideboundaryconditionobject = zones[i].surfaces[4].surfacename;
            }
        }

        /// <summary>
        /// Each zone floor becomes its own partner, replacing the Ground condition set by
        /// setupnomenclature.
        /// </summary>
        public void belowabstract()
        {
            for (int i = 0; i < 8; i++)
            {
                zones[i].surfaces[5].outsideboundarycondition = Outside.Surface;
                zones[i].surfaces[5].outsideboundaryconditionobject = zones[i].surfaces[5].surfacename;
            }
        }
        /// <summary>
        /// Sets the EnergyPlus zone multiplier on the eight zones and on whichever plenum is
        /// flagged. The basement multiplier is left as it is.
        /// </summary>
        public void midfloormultiply(int nlevels)
        {
            for (int i = 0; i < 8; i++)
            {
                zones[i].multiplier = nlevels;
            }
            if (plenum13flag)
            {
                plenum13.multiplier = nlevels;
            }
            if (plenum20flag)
            {
                plenum20.multiplier = nlevels;
            }
        }

        /// <summary>
        /// Returns the column k in the neighbour's row whose value is i+1, so wall j of zone i+1
        /// and wall k of the neighbour are the two faces of one wall. Example: i=6 (Core 1), j=2
        /// gives matrix value 8; row 7 is 6,4,7,5, and 7 sits in column 2, so the result is 2. If
        /// several columns match, the last wins; if none match, the result is 0. Calling it for the
        /// outdoor marker 9 would index row 8, which does not exist.
        /// </summary>
        public int matrixinverse(int i, int j, int[,] matrix)
        {
            // All it is, is finds another place in the matrix with the same number, so that 
            // whenever there's a line connecting i to j (say for instance 8 to 2 is covered in 2 to 8)
            // it will be found.           
            int output = 0;
            int p = matrix[i, j] - 1;
            for (int k = 0; k < 4; k++)
            {
                if (matrix[p, k] == i + 1)
                {
                    output = k;
                }
            }
            return output;
        }

        /// <summary>
        /// Fills vertices for all 48 zone surfaces. a and b are the outer x and y extents, E1 and
        /// E2 the y and x of the inner step of the L, c the perimeter depth, z the floor elevation
        /// and h the zone height. The outline is an L when E2 &lt; a and E1 &lt; b. It must run
        /// after setupnomenclature has created the surfaces.
        /// </summary>
        public void setupvertices(double a, double b, double c, double h, double z, double E1, double E2)
        {
            // The 12 bottom corners are in the order:
            // 0: (0,0,z), 1: (a,0,z), 2: (a,E1,z), 3: (E2,E1,z), 4: (E2,b,z), 5: (0,b,z), 
            // 6: (c,c,z), 7: (a-c,c,z), 8: (a-c,E1-c,z), 9: (E2-c,E1-c,z), 10: (E2-c,b-c,z), 11: (c,b-c,z).

            double[,] bottom = new double[24, 3];

            // Example: a=40, b=30, E1=12, E2=15, c=4 gives the outer ring (0,0), (40,0), (40,12),
            // (15,12), (15,30), (0,30) and the inner ring (4,4), (36,4), (36,8), (11,8), (11,26),
            // (4,26).
            bottom[0, 0] = 0.0; bottom[0, 1] = 0.0; bottom[0, 2] = z;
            bottom[1, 0] = a; bottom[1, 1] = 0.0; bottom[1, 2] = z;
            bottom[2, 0] = a; bottom[2, 1] = E1; bottom[2, 2] = z;
            bottom[3, 0] = E2; bottom[3, 1] = E1; bottom[3, 2] = z;
            bottom[4, 0] = E2; bottom[4, 1] = b; bottom[4, 2] = z;
            bottom[5, 0] = 0.0; bottom[5, 1] = b; bottom[5, 2] = z;

            bottom[6, 0] = c; bottom[6, 1] = c; bottom[6, 2] = z;
            bottom[7, 0] = a - c; bottom[7, 1] = c; bottom[7, 2] = z;
            bottom[8, 0] = a - c; bottom[8, 1] = E1 - c; bottom[8, 2] = z;
            bottom[9, 0] = E2 - c; bottom[9, 1] = E1 - c; bottom[9, 2] = z;
            bottom[10, 0] = E2 - c; bottom[10, 1] = b - c; bottom[10, 2] = z;
            bottom[11, 0] = c; bottom[11, 1] = b - c; bottom[11, 2] = z;



            // Now for every bottom floor vertex we find a top one
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j < 2)
                    {
                        bottom[i + 12, j] = bottom[i, j];
                    }
                    else if (j == 2)
                    {
                        bottom[i + 12, j] = bottom[i, j] + h;
                    }
                }
            }

            // now the assignments of the surfaces!
            int[,,] matrix = new int[8, 6, 4];

            // perimeter 1
            matrix[0, 0, 0] = 19 ;
            // Shared walls list the same four points in reverse on each side: this wall is
            // 19,7,1,13 while Perimeter 6 wall 0 is 13,1,7,19, so the two faces point opposite
            // ways.
            matrix[0, 0, 1] = 7 ;
            matrix[0, 0, 2] = 1 ;
            matrix[0, 0, 3] = 13 ;
            matrix[0, 1, 0] = 14 ;
            matrix[0, 1, 1] = 2 ;
            matrix[0, 1, 2] = 8 ;
            matrix[0, 1, 3] = 20 ;
            matrix[0, 2, 0] = 20 ;
            matrix[0, 2, 1] = 8 ;
            matrix[0, 2, 2] = 7 ;
            matrix[0, 2, 3] = 19 ;
            matrix[0, 3, 0] = 13 ;
            matrix[0, 3, 1] = 1 ;
            matrix[0, 3, 2] = 2 ;
            matrix[0, 3, 3] = 14 ;
            // ceiling
            matrix[0, 4, 0] = 19 ;
            matrix[0, 4, 1] = 13 ;
            matrix[0, 4, 2] = 14 ;
            matrix[0, 4, 3] = 20 ;
            // floor
            matrix[0, 5, 0] = 8 ;
            matrix[0, 5, 1] = 2 ;
            matrix[0, 5, 2] = 1 ;
            matrix[0, 5, 3] = 7 ;
            // perimeter 2
            matrix[1, 0, 0] = 20 ;
            matrix[1, 0, 1] = 8 ;
            matrix[1, 0, 2] = 2 ;
            matrix[1, 0, 3] = 14 ;
            matrix[1, 1, 0] = 15 ;
            matrix[1, 1, 1] = 3 ;
            matrix[1, 1, 2] = 9 ;
            matrix[1, 1, 3] = 21 ;
            matrix[1, 2, 0] = 21 ;
            matrix[1, 2, 1] = 9 ;
            matrix[1, 2, 2] = 8 ;
            matrix[1, 2, 3] = 20 ;
            matrix[1, 3, 0] = 14 ;
            matrix[1, 3, 1] = 2 ;
            matrix[1, 3, 2] = 3 ;
            matrix[1, 3, 3] = 15 ;
            // ceiling
            matrix[1, 4, 0] = 21 ;
            matrix[1, 4, 1] = 20 ;
            matrix[1, 4, 2] = 14 ;
            matrix[1, 4, 3] = 15 ;
            // floor
            matrix[1, 5, 0] = 3 ;
            matrix[1, 5, 1] = 2 ;
            matrix[1, 5, 2] = 8 ;
            matrix[1, 5, 3] = 9 ;
            // perimeter 3
            matrix[2, 0, 0] = 16 ;
            matrix[2, 0, 1] = 4 ;
            matrix[2, 0, 2] = 10 ;
            matrix[2, 0, 3] = 22 ;
            matrix[2, 1, 0] = 21 ;
            matrix[2, 1, 1] = 9 ;
            matrix[2, 1, 2] = 3 ;
            matrix[2, 1, 3] = 15 ;
            matrix[2, 2, 0] = 22 ;
            matrix[2, 2, 1] = 10 ;
            matrix[2, 2, 2] = 9 ;
            matrix[2, 2, 3] = 21 ;
            matrix[2, 3, 0] = 15 ;
            matrix[2, 3, 1] = 3 ;
            matrix[2, 3, 2] = 4 ;
            matrix[2, 3, 3] = 16 ;
            // ceiling
            matrix[2, 4, 0] = 16 ;
            matrix[2, 4, 1] = 22 ;
            matrix[2, 4, 2] = 21 ;
            matrix[2, 4, 3] = 15 ;
            // floor
            matrix[2, 5, 0] = 3 ;
            matrix[2, 5, 1] = 9 ;
            matrix[2, 5, 2] = 10 ;
            matrix[2, 5, 3] = 4 ;
            // perimeter 4
            matrix[3, 0, 0] = 22 ;
            matrix[3, 0, 1] = 10 ;
            matrix[3, 0, 2] = 4 ;
            matrix[3, 0, 3] = 16 ;
            matrix[3, 1, 0] = 17 ;
            matrix[3, 1, 1] = 5 ;
            matrix[3, 1, 2] = 11 ;
            matrix[3, 1, 3] = 23 ;
            matrix[3, 2, 0] = 23 ;
            matrix[3, 2, 1] = 11 ;
            matrix[3, 2, 2] = 10 ;
            matrix[3, 2, 3] = 22 ;
            matrix[3, 3, 0] = 16 ;
            matrix[3, 3, 1] = 4 ;
            matrix[3, 3, 2] = 5 ;
            matrix[3, 3, 3] = 17 ;
            // ceiling
            matrix[3, 4, 0] = 23 ;
            matrix[3, 4, 1] = 22 ;
            matrix[3, 4, 2] = 16 ;
            matrix[3, 4, 3] = 17 ;
            // floor
            matrix[3, 5, 0] = 5 ;
            matrix[3, 5, 1] = 4 ;
            matrix[3, 5, 2] = 10 ;
            matrix[3, 5, 3] = 11 ;
            // perimeter 5
            matrix[4, 0, 0] = 18 ;
            matrix[4, 0, 1] = 6 ;
            matrix[4, 0, 2] = 12 ;
            matrix[4, 0, 3] = 24 ;
            matrix[4, 1, 0] = 23 ;
            matrix[4, 1, 1] = 11 ;
            matrix[4, 1, 2] = 5 ;
            matrix[4, 1, 3] = 17 ;
            matrix[4, 2, 0] = 24 ;
            matrix[4, 2, 1] = 12 ;
            matrix[4, 2, 2] = 11 ;
            matrix[4, 2, 3] = 23 ;
            matrix[4, 3, 0] = 17 ;
            matrix[4, 3, 1] = 5 ;
            matrix[4, 3, 2] = 6 ;
            matrix[4, 3, 3] = 18 ;
            // ceiling
            matrix[4, 4, 0] = 18 ;
            matrix[4, 4, 1] = 24 ;
            matrix[4, 4, 2] = 23 ;
            matrix[4, 4, 3] = 17 ;
            // floor
            matrix[4, 5, 0] = 5 ;
            matrix[4, 5, 1] = 11 ;
            matrix[4, 5, 2] = 12 ;
            matrix[4, 5, 3] = 6 ;

            // perimeter 6
            matrix[5, 0, 0] = 13 ;
            matrix[5, 0, 1] = 1 ;
            matrix[5, 0, 2] = 7 ;
            matrix[5, 0, 3] = 19 ;
            matrix[5, 1, 0] = 24 ;
            matrix[5, 1, 1] = 12 ;
            matrix[5, 1, 2] = 6 ;
            matrix[5, 1, 3] = 18 ;
            matrix[5, 2, 0] = 19 ;
            matrix[5, 2, 1] = 7 ;
            matrix[5, 2, 2] = 12 ;
            matrix[5, 2, 3] = 24 ;
            matrix[5, 3, 0] = 18 ;
            matrix[5, 3, 1] = 6 ;
            matrix[5, 3, 2] = 1 ;
            matrix[5, 3, 3] = 13 ;
            // ceiling
            matrix[5, 4, 0] = 18 ;
            matrix[5, 4, 1] = 13 ;
            matrix[5, 4, 2] = 19 ;
            matrix[5, 4, 3] = 24 ;
            // floor
            matrix[5, 5, 0] = 12 ;
            matrix[5, 5, 1] = 7 ;
            matrix[5, 5, 2] = 1 ;
            matrix[5, 5, 3] = 6 ;



            // core 1
            matrix[6, 0, 0] = 19 ;
            matrix[6, 0, 1] = 7 ;
            matrix[6, 0, 2] = 8 ;
            matrix[6, 0, 3] = 20 ;
            matrix[6, 1, 0] = 21 ;
            matrix[6, 1, 1] = 9 ;
            matrix[6, 1, 2] = 10 ;
            matrix[6, 1, 3] = 22 ;
            matrix[6, 2, 0] = 22 ;
            matrix[6, 2, 1] = 10 ;
            matrix[6, 2, 2] = 7 ;
            matrix[6, 2, 3] = 19 ;
            matrix[6, 3, 0] = 20 ;
            matrix[6, 3, 1] = 8 ;
            matrix[6, 3, 2] = 9 ;
            matrix[6, 3, 3] = 21 ;
            // ceiling
            matrix[6, 4, 0] = 22 ;
            matrix[6, 4, 1] = 19 ;
            matrix[6, 4, 2] = 20 ;
            matrix[6, 4, 3] = 21 ;
            // floor
            matrix[6, 5, 0] = 9 ;
            matrix[6, 5, 1] = 8 ;
            matrix[6, 5, 2] = 7 ;
            matrix[6, 5, 3] = 10 ;



            // core 2
            matrix[7, 0, 0] = 24 ;
            matrix[7, 0, 1] = 12 ;
            matrix[7, 0, 2] = 7 ;
            matrix[7, 0, 3] = 19 ;
            matrix[7, 1, 0] = 22 ;
            matrix[7, 1, 1] = 10 ;
            matrix[7, 1, 2] = 11 ;
            matrix[7, 1, 3] = 23 ;
            matrix[7, 2, 0] = 19 ;
            matrix[7, 2, 1] = 7 ;
            matrix[7, 2, 2] = 10 ;
            matrix[7, 2, 3] = 22 ;
            matrix[7, 3, 0] = 23 ;
            matrix[7, 3, 1] = 11 ;
            matrix[7, 3, 2] = 12 ;
            matrix[7, 3, 3] = 24 ;
            // ceiling
            matrix[7, 4, 0] = 24 ;
            matrix[7, 4, 1] = 19 ;
            matrix[7, 4, 2] = 22 ;
            matrix[7, 4, 3] = 23 ;
            // floor
            matrix[7, 5, 0] = 11 ;
            matrix[7, 5, 1] = 10 ;
            matrix[7, 5, 2] = 7 ;
            matrix[7, 5, 3] = 12 ;



            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // Every zone surface, wall or horizontal, is a four-cornered polygon.
                    zones[i].surfaces[j].nvertices = 4;
                    for (int k = 0; k < 4; k++)
                    {
                        for (int l = 0; l < 3; l++)
                        {
                            // The table is 1-based, so one is subtracted to index bottom.
                            zones[i].surfaces[j].vertex[k, l] = bottom[matrix[i, j, k] - 1, l];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same 24-point table for plenum20, with z the plenum base and h the plenum
        /// height. Rows 6 to 13 repeat the zone ceiling footprints and rows 14 to 21 the zone floor
        /// footprints. Each plenum floor therefore matches a zone ceiling when z equals the zone
        /// top.
        /// </summary>
        public void setupplenumvertices(double a, double b, double c, double h, double z, double E1, double E2)
        {
            // And now for the plenum.

            double[,] bottom = new double[24, 3];

            bottom[0, 0] = 0.0; bottom[0, 1] = 0.0; bottom[0, 2] = z;
            bottom[1, 0] = a; bottom[1, 1] = 0.0; bottom[1, 2] = z;
            bottom[2, 0] = a; bottom[2, 1] = E1; bottom[2, 2] = z;
            bottom[3, 0] = E2; bottom[3, 1] = E1; bottom[3, 2] = z;
            bottom[4, 0] = E2; bottom[4, 1] = b; bottom[4, 2] = z;
            bottom[5, 0] = 0.0; bottom[5, 1] = b; bottom[5, 2] = z;

            bottom[6, 0] = c; bottom[6, 1] = c; bottom[6, 2] = z;
            bottom[7, 0] = a - c; bottom[7, 1] = c; bottom[7, 2] = z;
            bottom[8, 0] = a - c; bottom[8, 1] = E1 - c; bottom[8, 2] = z;
            bottom[9, 0] = E2 - c; bottom[9, 1] = E1 - c; bottom[9, 2] = z;
            bottom[10, 0] = E2 - c; bottom[10, 1] = b - c; bottom[10, 2] = z;
            bottom[11, 0] = c; bottom[11, 1] = b - c; bottom[11, 2] = z;


            // Now for every floor vertex we find a ceiling one
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j < 2)
                    {
                        bottom[i + 12, j] = bottom[i, j];
                    }
                    else if (j == 2)
                    {
                        bottom[i + 12, j] = bottom[i, j] + h;
                    }
                }
            }

            // now the assignments of the surfaces!
            int[,] matrix = new int[22, 4];

            // external surfaces:
            matrix[0, 0] = 13; matrix[0, 1] = 1; matrix[0, 2] = 2; matrix[0, 3] = 14;
            matrix[1, 0] = 14; matrix[1, 1] = 2; matrix[1, 2] = 3; matrix[1, 3] = 15;
            matrix[2, 0] = 15; matrix[2, 1] = 3; matrix[2, 2] = 4; matrix[2, 3] = 16;
            matrix[3, 0] = 16; matrix[3, 1] = 4; matrix[3, 2] = 5; matrix[3, 3] = 17;
            matrix[4, 0] = 17; matrix[4, 1] = 5; matrix[4, 2] = 6; matrix[4, 3] = 18;
            matrix[5, 0] = 18; matrix[5, 1] = 6; matrix[5, 2] = 1; matrix[5, 3] = 13;

            // roof!
            matrix[6, 0] = 19; matrix[6, 1] = 13; matrix[6, 2] = 14; matrix[6, 3] = 20;
            matrix[7, 0] = 21; matrix[7, 1] = 20; matrix[7, 2] = 14; matrix[7, 3] = 15;
            matrix[8, 0] = 16; matrix[8, 1] = 22; matrix[8, 2] = 21; matrix[8, 3] = 15;
            matrix[9, 0] = 23; matrix[9, 1] = 22; matrix[9, 2] = 16; matrix[9, 3] = 17;
            matrix[10, 0] = 18; matrix[10, 1] = 24; matrix[10, 2] = 23; matrix[10, 3] = 17;
            matrix[11, 0] = 18; matrix[11, 1] = 13; matrix[11, 2] = 19; matrix[11, 3] = 24;
            matrix[12, 0] = 22; matrix[12, 1] = 19; matrix[12, 2] = 20; matrix[12, 3] = 21;
            matrix[13, 0] = 24; matrix[13, 1] = 19; matrix[13, 2] = 22; matrix[13, 3] = 23;

            // floor!
            matrix[14, 0] = 8; matrix[14, 1] = 2; matrix[14, 2] = 1; matrix[14, 3] = 7;
            matrix[15, 0] = 3; matrix[15, 1] = 2; matrix[15, 2] = 8; matrix[15, 3] = 9;
            matrix[16, 0] = 3; matrix[16, 1] = 9; matrix[16, 2] = 10; matrix[16, 3] = 4;
            matrix[17, 0] = 5; matrix[17, 1] = 4; matrix[17, 2] = 10; matrix[17, 3] = 11;
            matrix[18, 0] = 5; matrix[18, 1] = 11; matrix[18, 2] = 12; matrix[18, 3] = 6;
            matrix[19, 0] = 12; matrix[19, 1] = 7; matrix[19, 2] = 1; matrix[19, 3] = 6;
            matrix[20, 0] = 9; matrix[20, 1] = 8; matrix[20, 2] = 7; matrix[20, 3] = 10;
            matrix[21, 0] = 11; matrix[21, 1] = 10; matrix[21, 2] = 7; matrix[21, 3] = 12;

            // Covers surfaces 0 to 21, so it writes into plenum20 surfaces that setupnomenclature
            // creates only when plenum20flag is set.
            for (int i = 0; i < 22; i++)
            {
                plenum20.surfaces[i].nvertices = 4;
                for (int k = 0; k < 4; k++)
                {
                    for (int l = 0; l < 3; l++)
                    {
                        plenum20.surfaces[i].vertex[k, l] = bottom[matrix[i, k] - 1, l];
                    }
                }
            }
        }


        /// <summary>
        /// Fills plenum13 with the same 24-point table: six outer walls, eight floors matching the
        /// zone ceilings below, and a single roof spanning the whole L at z+h.
        /// </summary>
        public void setupplenum13vertices(double a, double b, double c, double h, double z, double E1, double E2)
        {
            // And now for the plenum.

            double[,] bottom = new double[24, 3];

            bottom[0, 0] = 0.0; bottom[0, 1] = 0.0; bottom[0, 2] = z;
            bottom[1, 0] = a; bottom[1, 1] = 0.0; bottom[1, 2] = z;
            bottom[2, 0] = a; bottom[2, 1] = E1; bottom[2, 2] = z;
            bottom[3, 0] = E2; bottom[3, 1] = E1; bottom[3, 2] = z;
            bottom[4, 0] = E2; bottom[4, 1] = b; bottom[4, 2] = z;
            bottom[5, 0] = 0.0; bottom[5, 1] = b; bottom[5, 2] = z;

            bottom[6, 0] = c; bottom[6, 1] = c; bottom[6, 2] = z;
            bottom[7, 0] = a - c; bottom[7, 1] = c; bottom[7, 2] = z;
            bottom[8, 0] = a - c; bottom[8, 1] = E1 - c; bottom[8, 2] = z;
            bottom[9, 0] = E2 - c; bottom[9, 1] = E1 - c; bottom[9, 2] = z;
            bottom[10, 0] = E2 - c; bottom[10, 1] = b - c; bottom[10, 2] = z;
            bottom[11, 0] = c; bottom[11, 1] = b - c; bottom[11, 2] = z;


            // Now for every floor vertex we find a ceiling one
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j < 2)
                    {
                        bottom[i + 12, j] = bottom[i, j];
                    }
                    else if (j == 2)
                    {
                        bottom[i + 12, j] = bottom[i, j] + h;
                    }
                }
            }

            // now the assignments of the surfaces!
            int[,] matrix = new int[15, 4];
            // The roof uses the six upper outer corners, (0,b), (0,0), (a,0), (a,E1), (E2,E1) and
            // (E2,b) at z+h, which run counterclockwise seen from above.
            int[] roofmatrix = new int[6];

            // external surfaces:
            matrix[0, 0] = 13; matrix[0, 1] = 1; matrix[0, 2] = 2; matrix[0, 3] = 14;
            matrix[1, 0] = 14; matrix[1, 1] = 2; matrix[1, 2] = 3; matrix[1, 3] = 15;
            matrix[2, 0] = 15; matrix[2, 1] = 3; matrix[2, 2] = 4; matrix[2, 3] = 16;
            matrix[3, 0] = 16; matrix[3, 1] = 4; matrix[3, 2] = 5; matrix[3, 3] = 17;
            matrix[4, 0] = 17; matrix[4, 1] = 5; matrix[4, 2] = 6; matrix[4, 3] = 18;
            matrix[5, 0] = 18; matrix[5, 1] = 6; matrix[5, 2] = 1; matrix[5, 3] = 13;

            // and roof!
            roofmatrix[0] = 18; roofmatrix[1] = 13; roofmatrix[2] = 14;
            roofmatrix[3] = 15; roofmatrix[4] = 16; roofmatrix[5] = 17;


            // floor!
            matrix[7, 0] = 8; matrix[7, 1] = 2; matrix[7, 2] = 1; matrix[7, 3] = 7;
            matrix[8, 0] = 3; matrix[8, 1] = 2; matrix[8, 2] = 8; matrix[8, 3] = 9;
            matrix[9, 0] = 3; matrix[9, 1] = 9; matrix[9, 2] = 10; matrix[9, 3] = 4;
            matrix[10, 0] = 5; matrix[10, 1] = 4; matrix[10, 2] = 10; matrix[10, 3] = 11;
            matrix[11, 0] = 5; matrix[11, 1] = 11; matrix[11, 2] = 12; matrix[11, 3] = 6;
            matrix[12, 0] = 12; matrix[12, 1] = 7; matrix[12, 2] = 1; matrix[12, 3] = 6;
            matrix[13, 0] = 9; matrix[13, 1] = 8; matrix[13, 2] = 7; matrix[13, 3] = 10;
            matrix[14, 0] = 11; matrix[14, 1] = 10; matrix[14, 2] = 7; matrix[14, 3] = 12;

            for (int i = 0; i < 15; i++)
            {
                // Row 6 holds zeros, which would index bottom at -1, so the roof is filled
                // separately below.
                if (i == 6)
                {
                    continue;
                }
                plenum13.surfaces[i].nvertices = 4;
                for (int k = 0; k < 4; k++)
                {
                    for (int l = 0; l < 3; l++)
                    {
                        plenum13.surfaces[i].vertex[k, l] = bottom[matrix[i, k] - 1, l];
                    }
                }
            }
            // The roof has six vertices, unlike every other surface here.
            plenum13.surfaces[6].nvertices = 6;
            for (int k = 0; k < 6; k++)
            {
                for (int l = 0; l < 3; l++)
                {
                    plenum13.surfaces[6].vertex[k, l] = bottom[roofmatrix[k] - 1, l];
                }
            }
        }

        /// <summary>
        /// Fills the basement surfaces: six walls, eight ceilings at z+h with the zones' ceiling
        /// footprints, and one six-vertex floor at z. The indexes match the layout
        /// setupnomenclature used, so defineabovebasement's names land on the right shapes.
        /// </summary>
        public void setupbasementvertices(double a, double b, double c, double h, double z, double E1, double E2)
        {
            double[,] bottom = new double[24, 3];

            bottom[0, 0] = 0.0; bottom[0, 1] = 0.0; bottom[0, 2] = z;
            bottom[1, 0] = a; bottom[1, 1] = 0.0; bottom[1, 2] = z;
            bottom[2, 0] = a; bottom[2, 1] = E1; bottom[2, 2] = z;
            bottom[3, 0] = E2; bottom[3, 1] = E1; bottom[3, 2] = z;
            bottom[4, 0] = E2; bottom[4, 1] = b; bottom[4, 2] = z;
            bottom[5, 0] = 0.0; bottom[5, 1] = b; bottom[5, 2] = z;

            bottom[6, 0] = c; bottom[6, 1] = c; bottom[6, 2] = z;
            bottom[7, 0] = a - c; bottom[7, 1] = c; bottom[7, 2] = z;
            bottom[8, 0] = a - c; bottom[8, 1] = E1 - c; bottom[8, 2] = z;
            bottom[9, 0] = E2 - c; bottom[9, 1] = E1 - c; bottom[9, 2] = z;
            bottom[10, 0] = E2 - c; bottom[10, 1] = b - c; bottom[10, 2] = z;
            bottom[11, 0] = c; bottom[11, 1] = b - c; bottom[11, 2] = z;


            // Now for every floor vertex we find a ceiling one
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j < 2)
                    {
                        bottom[i + 12, j] = bottom[i, j];
                    }
                    else if (j == 2)
                    {
                        bottom[i + 12, j] = bottom[i, j] + h;
                    }
                }
            }

            // now the assignments of the surfaces!
            int[,] matrix = new int[15, 4];
            int[] floormatrix = new int[6];


            // external surfaces:
            matrix[0, 0] = 13; matrix[0, 1] = 1; matrix[0, 2] = 2; matrix[0, 3] = 14;
            matrix[1, 0] = 14; matrix[1, 1] = 2; matrix[1, 2] = 3; matrix[1, 3] = 15;
            matrix[2, 0] = 15; matrix[2, 1] = 3; matrix[2, 2] = 4; matrix[2, 3] = 16;
            matrix[3, 0] = 16; matrix[3, 1] = 4; matrix[3, 2] = 5; matrix[3, 3] = 17;
            matrix[4, 0] = 17; matrix[4, 1] = 5; matrix[4, 2] = 6; matrix[4, 3] = 18;
            matrix[5, 0] = 18; matrix[5, 1] = 6; matrix[5, 2] = 1; matrix[5, 3] = 13;

            // roof:
            matrix[6, 0] = 19; matrix[6, 1] = 13; matrix[6, 2] = 14; matrix[6, 3] = 20;
            matrix[7, 0] = 21; matrix[7, 1] = 20; matrix[7, 2] = 14; matrix[7, 3] = 15;
            matrix[8, 0] = 16; matrix[8, 1] = 22; matrix[8, 2] = 21; matrix[8, 3] = 15;
            matrix[9, 0] = 23; matrix[9, 1] = 22; matrix[9, 2] = 16; matrix[9, 3] = 17;
            matrix[10, 0] = 18; matrix[10, 1] = 24; matrix[10, 2] = 23; matrix[10, 3] = 17;
            matrix[11, 0] = 18; matrix[11, 1] = 13; matrix[11, 2] = 19; matrix[11, 3] = 24;
            matrix[12, 0] = 22; matrix[12, 1] = 19; matrix[12, 2] = 20; matrix[12, 3] = 21;
            matrix[13, 0] = 24; matrix[13, 1] = 19; matrix[13, 2] = 22; matrix[13, 3] = 23;

            // floor
            floormatrix[0] = 5; floormatrix[1] = 4; floormatrix[2] = 3;
            // The floor visits the outer corners (E2,b), (E2,E1), (a,E1), (a,0), (0,0), (0,b),
            // clockwise from above and so opposite to plenum13's roof.
            floormatrix[3] = 2; floormatrix[4] = 1; floormatrix[5] = 6;


            // Loops 0 to 13 over the four-cornered walls and ceilings; surface 14, the
            // six-cornered floor, is handled after the loop.
            for (int i = 0; i < 14; i++)
            {
                bsmt.surfaces[i].nvertices = 4;
                for (int k = 0; k < 4; k++)
                {
                    for (int l = 0; l < 3; l++)
                    {
                        bsmt.surfaces[i].vertex[k, l] = bottom[matrix[i, k] - 1, l];
                    }
                }
            }
            bsmt.surfaces[14].nvertices = 6;
            for (int k = 0; k < 6; k++)
            {
                for (int l = 0; l < 3; l++)
                {
                    bsmt.surfaces[14].vertex[k, l] = bottom[floormatrix[k] - 1, l];
                }
            }
        }

        /// <summary>
        /// Per perimeter zone: window count, height and width, copied from setupwindows' inputs.
        /// Index k belongs to Perimeter k+1.
        /// </summary>
        public int[] windown = new int[6];
        public double[] windowheight = new double[6];
        public double[] windowwidth = new double[6];


        /// <summary>
        /// The array exists from construction, but its eight elements stay null until
        /// setupnomenclature fills them.
        /// </summary>
        public EPZone[] zones = new EPZone[8];
        /// <summary>
        /// Both plenum objects and the basement are created with the class even when their flag is
        /// off; only setupnomenclature gives them surfaces.
        /// </summary>
        public plenum13surface plenum13 = new plenum13surface();
        public plenum20surface plenum20 = new plenum20surface();
        public Lbasement bsmt = new Lbasement();

        /// <summary>
        /// Places n[k] equal windows on wall 3, the exterior wall, of Perimeter k+1. They are
        /// spaced evenly along the wall and centred in height. floorheight is the zone's base z and
        /// h its height; a, b, E1 and E2 must match setupvertices so the windows lie in the wall
        /// planes. All arrays need at least six entries.
        /// </summary>
        public void setupwindows(int[] n, double[] wheight, double[] wwidth, double floorheight, double a, double b, double h, double E1, double E2)
        {
            for (int i = 0; i < 6; i++)
            {
                windown[i] = n[i];
                windowwidth[i] = wwidth[i];
                windowheight[i] = wheight[i];
            }

            // perimeter 1 windows
            for (int i = 0; i < n[0]; i++)
            {
                zones[0].surfaces[3].windows[i] = new EPfenestrationsurface();
                StringBuilder windowname = new StringBuilder();
                windowname.Append(zones[0].surfaces[3].surfacename);
                windowname.Append("_Window ");
                // i is 0-based, so the first window on a wall is named "..._Window 0".
                windowname.Append(i);
                // nwindows is incremented, not reset, so it counts up from whatever the surface
                // already held.
                zones[0].surfaces[3].nwindows++;
                zones[0].surfaces[3].windows[i].name = windowname.ToString();
                zones[0].surfaces[3].windows[i].surfacetype = SurfaceType.Window;
                zones[0].surfaces[3].windows[i].buildingsurfacename = zones[0].surfaces[3].surfacename;
                zones[0].surfaces[3].windows[i].viewfactor = -999.0;
                zones[0].surfaces[3].windows[i].viewfactorauto = "autocalculate";
                zones[0].surfaces[3].windows[i].multiplier = 1.0;

                // And now we start handling windows by coordinates, so that we can have window-wall ratios and whatnot
                zones[0].surfaces[3].windows[i].nvertices = 4;
                // Equal gaps before, between and after the windows. Example: a=40, n=2, width 6
                // gives (40-12)/3 = 9.33, so window 0 spans x 9.33 to 15.33 and window 1 spans
                // 24.67 to 30.67.
                double stepsize = (a - (n[0] * wwidth[0])) / (n[0] + 1);
                // Centres the window vertically. With h=3 and height 1.5, it spans from
                // floorheight+0.75 to floorheight+2.25.
                double heightspacing = (h - wheight[0]) / 2.0;

                // Corners go top-start, bottom-start, bottom-end, top-end along the wall, the same
                // order as wall 3's own points 13,1,2,14.
                zones[0].surfaces[3].windows[i].vertex[0, 0] = (i + 1) * stepsize + (i) * wwidth[0];
                zones[0].surfaces[3].windows[i].vertex[0, 1] = 0.0;
                zones[0].surfaces[3].windows[i].vertex[0, 2] = floorheight + heightspacing + wheight[0];

                zones[0].surfaces[3].windows[i].vertex[1, 0] = (i + 1) * stepsize + (i) * wwidth[0];
                zones[0].surfaces[3].windows[i].vertex[1, 1] = 0.0;
                zones[0].surfaces[3].windows[i].vertex[1, 2] = floorheight + heightspacing;

                zones[0].surfaces[3].windows[i].vertex[2, 0] = (i + 1) * stepsize + (i + 1) * wwidth[0];
                zones[0].surfaces[3].windows[i].vertex[2, 1] = 0.0;
                zones[0].surfaces[3].windows[i].vertex[2, 2] = floorheight + heightspacing;

                zones[0].surfaces[3].windows[i].vertex[3, 0] = (i + 1) * stepsize + (i + 1) * wwidth[0];
                zones[0].surfaces[3].windows[i].vertex[3, 1] = 0.0;
                zones[0].surfaces[3].windows[i].vertex[3, 2] = floorheight + heightspacing + wheight[0];

            }
            for (int i = 0; i < n[1]; i++)
            {
                zones[1].surfaces[3].windows[i] = new EPfenestrationsurface();
                StringBuilder windowname = new StringBuilder();
                windowname.Append(zones[1].surfaces[3].surfacename);
                windowname.Append("_Window ");
                windowname.Append(i);
                zones[1].surfaces[3].nwindows++;
                zones[1].surfaces[3].windows[i].name = windowname.ToString();
                zones[1].surfaces[3].windows[i].surfacetype = SurfaceType.Window;
                zones[1].surfaces[3].windows[i].buildingsurfacename = zones[1].surfaces[3].surfacename;
                zones[1].surfaces[3].windows[i].viewfactor = -999.0;
                zones[1].surfaces[3].windows[i].viewfactorauto = "autocalculate";
                zones[1].surfaces[3].windows[i].multiplier = 1.0;

                // And now we start handling windows by coordinates, so that we can have window-wall ratios and whatnot
                zones[1].surfaces[3].windows[i].nvertices = 4;
                // Perimeter 2's outer wall lies at x=a and runs from y=0 to y=E1, so its length is
                // E1.
                double stepsize = (E1 - (n[1] * wwidth[1])) / (n[1] + 1);
                double heightspacing = (h - wheight[1]) / 2.0;

                zones[1].surfaces[3].windows[i].vertex[0, 0] = a;
                zones[1].surfaces[3].windows[i].vertex[0, 1] = (i + 1) * stepsize + (i) * wwidth[1];
                zones[1].surfaces[3].windows[i].vertex[0, 2] = floorheight + heightspacing + wheight[1];

                zones[1].surfaces[3].windows[i].vertex[1, 0] = a;
                zones[1].surfaces[3].windows[i].vertex[1, 1] = (i + 1) * stepsize + (i) * wwidth[1];
                zones[1].surfaces[3].windows[i].vertex[1, 2] = floorheight + heightspacing;

                zones[1].surfaces[3].windows[i].vertex[2, 0] = a;
                zones[1].surfaces[3].windows[i].vertex[2, 1] = (i + 1) * stepsize + (i + 1) * wwidth[1];
                zones[1].surfaces[3].windows[i].vertex[2, 2] = floorheight + heightspacing;

                zones[1].surfaces[3].windows[i].vertex[3, 0] = a;
                zones[1].surfaces[3].windows[i].vertex[3, 1] = (i + 1) * stepsize + (i + 1) * wwidth[1];
                zones[1].surfaces[3].windows[i].vertex[3, 2] = floorheight + heightspacing + wheight[1];

            }
            for (int i = 0; i < n[2]; i++)
            {

                zones[2].surfaces[3].windows[i] = new EPfenestrationsurface();
                StringBuilder windowname = new StringBuilder();
                windowname.Append(zones[2].surfaces[3].surfacename);
                windowname.Append("_Window ");
                windowname.Append(i);
                zones[2].surfaces[3].nwindows++;
                zones[2].surfaces[3].windows[i].name = windowname.ToString();
                zones[2].surfaces[3].windows[i].surfacetype = SurfaceType.Window;
                zones[2].surfaces[3].windows[i].buildingsurfacename = zones[2].surfaces[3].surfacename;
                zones[2].surfaces[3].windows[i].viewfactor = -999.0;
                zones[2].surfaces[3].windows[i].viewfactorauto = "autocalculate";
                zones[2].surfaces[3].windows[i].multiplier = 1.0;

                // And now we start handling windows by coordinates, so that we can have window-wall ratios and whatnot
                zones[2].surfaces[3].windows[i].nvertices = 4;
                // Perimeter 3's wall lies at y=E1 and runs from x=a back to x=E2, so x is measured
                // down from a. Example: a=40, E2=15, n=2, width 5 gives step (25-10)/3 = 5; window
                // 0 spans x 35 to 30 and window 1 spans 25 to 20.
                double stepsize = (a - E2 - (n[2] * wwidth[2])) / (n[2] + 1);
                double heightspacing = (h - wheight[2]) / 2.0;

                zones[2].surfaces[3].windows[i].vertex[0, 0] = a - ((i + 1) * stepsize + (i) * wwidth[2]);

                zones[2].surfaces[3].windows[i].vertex[0, 1] = E1;
                zones[2].surfaces[3].windows[i].vertex[0, 2] = floorheight + heightspacing + wheight[2];

                zones[2].surfaces[3].windows[i].vertex[1, 0] = a - ((i + 1) * stepsize + (i) * wwidth[2]);

                zones[2].surfaces[3].windows[i].vertex[1, 1] = E1;
                zones[2].surfaces[3].windows[i].vertex[1, 2] = floorheight + heightspacing;

                zones[2].surfaces[3].windows[i].vertex[2, 0] = a - ((i + 1) * stepsize + (i + 1) * wwidth[2]);

                zones[2].surfaces[3].windows[i].vertex[2, 1] = E1;
                zones[2].surfaces[3].windows[i].vertex[2, 2] = floorheight + heightspacing;

                zones[2].surfaces[3].windows[i].vertex[3, 0] = a - ((i + 1) * stepsize + (i + 1) * wwidth[2]);
                zones[2].surfaces[3].windows[i].vertex[3, 1] = E1;
                zones[2].surfaces[3].windows[i].vertex[3, 2] = floorheight + heightspacing + wheight[2];
            }
            for (int i = 0; i < n[3]; i++)
            {

                zones[3].surfaces[3].windows[i] = new EPfenestrationsurface();
                StringBuilder windowname = new StringBuilder();
                windowname.Append(zones[3].surfaces[3].surfacename);
                windowname.Append("_Window ");
                windowname.Append(i);
                zones[3].surfaces[3].nwindows++;
                zones[3].surfaces[3].windows[i].name = windowname.ToString();
                zones[3].surfaces[3].windows[i].surfacetype = SurfaceType.Window;
                zones[3].surfaces[3].windows[i].buildingsurfacename = zones[3].surfaces[3].surfacename;
                zones[3].surfaces[3].windows[i].viewfactor = -999.0;
                zones[3].surfaces[3].windows[i].viewfactorauto = "autocalculate";
                zones[3].surfaces[3].windows[i].multiplier = 1.0;

                // And now we start handling windows by coordinates, so that we can have window-wall ratios and whatnot
                zones[3].surfaces[3].windows[i].nvertices = 4;
                // Perimeter 4's wall lies at x=E2 and runs from y=E1 to y=b, so offsets start at
                // E1.
                double stepsize = (b - E1 - (n[3] * wwidth[3])) / (n[3] + 1);
                double heightspacing = (h - wheight[3]) / 2.0;

                zones[3].surfaces[3].windows[i].vertex[0, 0] = E2;
                zones[3].surfaces[3].windows[i].vertex[0, 1] = E1 + (i + 1) * stepsize + (i) * wwidth[3];
                zones[3].surfaces[3].windows[i].vertex[0, 2] = floorheight + heightspacing + wheight[3];

                zones[3].surfaces[3].windows[i].vertex[1, 0] = E2;
                zones[3].surfaces[3].windows[i].vertex[1, 1] = E1 + (i + 1) * stepsize + (i) * wwidth[3];
                zones[3].surfaces[3].windows[i].vertex[1, 2] = floorheight + heightspacing;

                zones[3].surfaces[3].windows[i].vertex[2, 0] = E2;
                zones[3].surfaces[3].windows[i].vertex[2, 1] = E1 + (i + 1) * stepsize + (i + 1) * wwidth[3];
                zones[3].surfaces[3].windows[i].vertex[2, 2] = floorheight + heightspacing;

                zones[3].surfaces[3].windows[i].vertex[3, 0] = E2;
                zones[3].surfaces[3].windows[i].vertex[3, 1] = E1 + (i + 1) * stepsize + (i + 1) * wwidth[3];
                zones[3].surfaces[3].windows[i].vertex[3, 2] = floorheight + heightspacing + wheight[3];
            }
            for (int i = 0; i < n[4]; i++)
            {
                zones[4].surfaces[3].windows[i] = new EPfenestrationsurface();
                StringBuilder windowname = new StringBuilder();
                windowname.Append(zones[4].surfaces[3].surfacename);
                windowname.Append("_Window ");
                windowname.Append(i);
                zones[4].surfaces[3].nwindows++;
                zones[4].surfaces[3].windows[i].name = windowname.ToString();
                zones[4].surfaces[3].windows[i].surfacetype = SurfaceType.Window;
                zones[4].surfaces[3].windows[i].buildingsurfacename = zones[4].surfaces[3].surfacename;
                zones[4].surfaces[3].windows[i].viewfactor = -999.0;
                zones[4].surfaces[3].windows[i].viewfactorauto = "autocalculate";
                zones[4].surfaces[3].windows[i].multiplier = 1.0;

                // And now we start handling windows by coordinates, so that we can have window-wall ratios and whatnot
                zones[4].surfaces[3].windows[i].nvertices = 4;
                // Perimeter 5's wall lies at y=b and runs from x=E2 to 0, so x is measured down
                // from E2.
                double stepsize = (E2 - (n[4] * wwidth[4])) / (n[4] + 1);
                double heightspacing = (h - wheight[4]) / 2.0;

                zones[4].surfaces[3].windows[i].vertex[0, 0] = E2 - ((i + 1) * stepsize + (i) * wwidth[4]);
                zones[4].surfaces[3].windows[i].vertex[0, 1] = b;
                zones[4].surfaces[3].windows[i].vertex[0, 2] = floorheight + heightspacing + wheight[4];

                zones[4].surfaces[3].windows[i].vertex[1, 0] = E2 - ((i + 1) * stepsize + (i) * wwidth[4]);
                zones[4].surfaces[3].windows[i].vertex[1, 1] = b;
                zones[4].surfaces[3].windows[i].vertex[1, 2] = floorheight + heightspacing;

                zones[4].surfaces[3].windows[i].vertex[2, 0] = E2 - ((i + 1) * stepsize + (i + 1) * wwidth[4]);
                zones[4].surfaces[3].windows[i].vertex[2, 1] = b;
                zones[4].surfaces[3].windows[i].vertex[2, 2] = floorheight + heightspacing;

                zones[4].surfaces[3].windows[i].vertex[3, 0] = E2 - ((i + 1) * stepsize + (i + 1) * wwidth[4]);
                zones[4].surfaces[3].windows[i].vertex[3, 1] = b;
                zones[4].surfaces[3].windows[i].vertex[3, 2] = floorheight + heightspacing + wheight[4];
            }
            for (int i = 0; i < n[5]; i++)
            {
                zones[5].surfaces[3].windows[i] = new EPfenestrationsurface();
                StringBuilder windowname = new StringBuilder();
                windowname.Append(zones[5].surfaces[3].surfacename);
                windowname.Append("_Window ");
                windowname.Append(i);
                zones[5].surfaces[3].nwindows++;
                zones[5].surfaces[3].windows[i].name = windowname.ToString();
                zones[5].surfaces[3].windows[i].surfacetype = SurfaceType.Window;
                zones[5].surfaces[3].windows[i].buildingsurfacename = zones[5].surfaces[3].surfacename;
                zones[5].surfaces[3].windows[i].viewfactor = -999.0;
                zones[5].surfaces[3].windows[i].viewfactorauto = "autocalculate";
                zones[5].surfaces[3].windows[i].multiplier = 1.0;

                // And now we start handling windows by coordinates, so that we can have window-wall ratios and whatnot
                zones[5].surfaces[3].windows[i].nvertices = 4;
                // Perimeter 6's wall lies at x=0 and runs from y=b to 0, matching that wall's
                // point order 18,6,1,13.
                double stepsize = (b - (n[5] * wwidth[5])) / (n[5] + 1);
                double heightspacing = (h - wheight[5]) / 2.0;

                zones[5].surfaces[3].windows[i].vertex[0, 0] = 0.0;
                zones[5].surfaces[3].windows[i].vertex[0, 1] = b - ((i + 1) * stepsize + (i) * wwidth[5]);
                zones[5].surfaces[3].windows[i].vertex[0, 2] = floorheight + heightspacing + wheight[5];

                zones[5].surfaces[3].windows[i].vertex[1, 0] = 0.0;
                zones[5].surfaces[3].windows[i].vertex[1, 1] = b - ((i + 1) * stepsize + (i) * wwidth[5]);
                zones[5].surfaces[3].windows[i].vertex[1, 2] = floorheight + heightspacing;

                zones[5].surfaces[3].windows[i].vertex[2, 0] = 0.0;
                zones[5].surfaces[3].windows[i].vertex[2, 1] = b - ((i + 1) * stepsize + (i + 1) * wwidth[5]);
                zones[5].surfaces[3].windows[i].vertex[2, 2] = floorheight + heightspacing;

                zones[5].surfaces[3].windows[i].vertex[3, 0] = 0.0;
                zones[5].surfaces[3].windows[i].vertex[3, 1] = b - ((i + 1) * stepsize + (i + 1) * wwidth[5]);
                zones[5].surfaces[3].windows[i].vertex[3, 2] = floorheight + heightspacing + wheight[5];
            }
        }
    }
}
