/*
 * Builds the surface model of one T-shaped floor for an EnergyPlus input: eight perimeter zones
 * around two core zones, an optional plenum above in one of two layouts, and an optional basement.
 * Callers store dimensions and the plenum choice with setparameters, then call setupnomenclature,
 * which creates every surface object, names it and links each interior wall to its twin through
 * matrixinverse. The vertex methods and setupwindows then write geometry into those same objects,
 * so they must run after it. The define, above and below methods rewrite ceiling and floor links
 * once neighbouring floors are known, and midfloormultiply sets zone multipliers. All positions
 * come from a 32-point table read through hard-coded 1-based face tables.
 */
using System.Linq;
using System.Text;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds one floor as shared public state that every method reads or writes. In zones[],
    /// indices 0–7 are perimeter zones and 8–9 are the two cores; the plenum and basement surface
    /// indices used below are sums of these counts.
    /// </summary>
    public class Tshapefloorwithplenum
    {
        /// <summary>
        /// The boundary and vertex tables below are written for exactly 10 zones. The last index,
        /// 9, is Core 2, whose surfaces are laid out in 8 slots instead of 6, so many loops stop at
        /// nzonesperfloor − 1 and handle it separately.
        /// </summary>
        public int nzonesperfloor = 10;
        /// <summary>
        /// Perimeter zones come first in zones[], and the cores follow at nperimeterzones and
        /// nperimeterzones + 1. Plenum and basement offsets such as i + 2 * nperimeterzones +
        /// ncorezones are built from these two counts.
        /// </summary>
        public int nperimeterzones = 8;
        int ncorezones = 2; // hardcoded

        /// <summary>
        /// Only the first nzonesperfloor slots are filled, each time setupnomenclature runs; the
        /// remaining slots stay null.
        /// </summary>
        public EPZone[] zones = new EPZone[50];

        /// <summary>
        /// Both objects exist from construction, but they get surfaces only when basementflag or a
        /// plenum flag is set during setupnomenclature.
        /// </summary>
        public abstractbasement bsmt = new abstractbasement();
        public plenumabstractsurface plenum = new plenumabstractsurface();

        /// <summary>
        /// Copies of the window count, height and width last passed to setupwindows, indexed by
        /// perimeter zone; only indices 0–7 are written.
        /// </summary>
        public int[] windown = new int[50];
        public double[] windowheight = new double[50];
        public double[] windowwidth = new double[50];

        // parameters
        public double height;
        public double length;
        public double width;
        public double extparm;
        public double plenumheight;
        public double end1;
        public double end2;
        public double offset;
        public string levelname;
        public double basementheight;
        public bool basementflag;
        /// <summary>
        /// setparameters sets at most one of these. plenumflag1 selects the 28-surface plenum with
        /// a ceiling piece over each zone; plenumflag2 selects the 19-surface plenum with a single
        /// roof polygon.
        /// </summary>
        public bool plenumflag1;
        public bool plenumflag2;

        /// <summary>
        /// Only stores values and picks the plenum layout; no surfaces exist until
        /// setupnomenclature runs, and that method reads height, plenumheight, basementheight and
        /// the flags set here.
        /// </summary>
        public void setparameters(double inlength, double inwidth, double inheight, double inext, int plenumin, double inplenumheight, bool bbasementin, double inbasementheight, double inend1, double inend2, double inoffset)
        {
            length = inlength; width = inwidth; height = inheight; extparm = inext; offset = inoffset; plenumheight = inplenumheight; basementheight = inbasementheight; basementflag = bbasementin;
            end1 = inend1; end2 = inend2;

            // 0 means no plenum, 1 the segmented-ceiling layout and 2 the single-roof layout. Any
            // other value leaves both flags as earlier calls or direct assignments left them.
            if (plenumin == 0) { plenumflag1 = false; plenumflag2 = false; }
            else if (plenumin == 1) { plenumflag1 = true; plenumflag2 = false; }
            else if (plenumin == 2) { plenumflag1 = false; plenumflag2 = true; }
        }

        /// <summary>
        /// Creates, names and links every surface of the floor in four passes: object creation,
        /// names, plenum and basement names, then boundary conditions. Names must all exist before
        /// the boundary pass, because links copy the neighbour's surfacename. Each call replaces
        /// all zone and surface objects, so geometry and windows set earlier are lost.
        /// </summary>
        public void setupnomenclature(string inlevelname)
        {
            // Each of the first nine zones gets walls 0–3, ceiling 4 and floor 5, all with the
            // floor height from setparameters as ceilingheight.
            for (int i = 0; i < nzonesperfloor; i++)
            {
                zones[i] = new EPZone();
                zones[i].nsurfaces = 6;
                for (int j = 0; j < 6; j++)
                    zones[i].surfaces[j] = new EPBuildingSurface_Detailed();
                zones[i].ceilingheight = height;
            }
            // Core 2 touches six neighbouring zones, so it is given walls 0–5, ceiling 6 and floor
            // 7. This loop replaces the six objects the first loop made for it with fresh ones.
            zones[nzonesperfloor - 1].nsurfaces = 8;
            for (int k = 0; k < 8; k++)
                zones[nzonesperfloor - 1].surfaces[k] = new EPBuildingSurface_Detailed();

            // Layout 1 uses 8 outer walls, 10 ceiling pieces and 10 floor pieces, one ceiling and
            // one floor per zone below.
            if (plenumflag1)
            {
                plenum.nsurfaces = 28;
                for (int l = 0; l < plenum.nsurfaces; l++)
                    plenum.surfaces[l] = new EPBuildingSurface_Detailed();
                plenum.ceilingheight = plenumheight;
            }
            // Layout 2 uses 8 outer walls, one roof and 10 floor pieces. If both flags were set by
            // hand, this block runs second and its count of 19 wins.
            if (plenumflag2)
            {
                plenum.nsurfaces = 19;
                for (int m = 0; m < plenum.nsurfaces; m++)
                    plenum.surfaces[m] = new EPBuildingSurface_Detailed();
                plenum.ceilingheight = plenumheight;
            }

            // The basement uses 8 walls, 10 ceiling pieces and one floor polygon, 19 surfaces in
            // all.
            if (basementflag)
            {
                bsmt.nsurfaces = 19;
                for (int n = 0; n < bsmt.nsurfaces; n++)
                    bsmt.surfaces[n] = new EPBuildingSurface_Detailed();
                bsmt.ceilingheight = basementheight;
            }
            // Every zone and surface name below starts with levelname, so it must be stored before
            // the names are built.
            levelname = inlevelname;
            // With levelname "L1", zone 0 becomes "L1_Perimeter 1", zone 7 "L1_Perimeter 8" and
            // zone 8 "L1_Core 1".
            for (int i = 0; i < nperimeterzones; i++)
                zones[i].zonename = levelname + "_Perimeter " + (i + 1).ToString();
            for (int j = 0; j < ncorezones; j++)
                zones[j + nperimeterzones].zonename = levelname + "_Core " + (j + 1).ToString();
            if (plenumflag1 || plenumflag2)
                plenum.zonename = levelname + "_Plenum";

            // Unlike the zones and the plenum, the basement name does not include levelname.
            if (basementflag) bsmt.zonename = "Basement level";


            // the nomenclature stuff is HARD CODED here!!!!
            int[,] boundarymatrix = new int[nzonesperfloor, 4];
            // Row i of boundarymatrix gives, for walls 0–3 of zone i, the 1-based number of the
            // zone on the other side; the value nzonesperfloor + 1 (11) means outdoors. Row 9 is
            // never filled and stays zero. boundarymatrix2 does the same for Core 2's six walls,
            // and all of those face zones.
            int[] boundarymatrix2 = new int[6];

            // boundary matrix
            boundarymatrix[0, 0] = 8; boundarymatrix[0, 1] = 2; boundarymatrix[0, 2] = 9; boundarymatrix[0, 3] = nzonesperfloor + 1;
            // Row 0 reads: wall 0 faces Perimeter 8, wall 1 faces Perimeter 2, wall 2 faces Core
            // 1, and wall 3 is outdoors. Two adjacent zones must list each other, or matrixinverse
            // finds no match and falls back to wall 0.
            boundarymatrix[1, 0] = 1; boundarymatrix[1, 1] = 3; boundarymatrix[1, 2] = 9; boundarymatrix[1, 3] = nzonesperfloor + 1;
            boundarymatrix[2, 0] = 2; boundarymatrix[2, 1] = 4; boundarymatrix[2, 2] = 10; boundarymatrix[2, 3] = nzonesperfloor + 1;
            boundarymatrix[3, 0] = 3; boundarymatrix[3, 1] = 5; boundarymatrix[3, 2] = 10; boundarymatrix[3, 3] = nzonesperfloor + 1;
            boundarymatrix[4, 0] = 6; boundarymatrix[4, 1] = 4; boundarymatrix[4, 2] = 10; boundarymatrix[4, 3] = nzonesperfloor + 1;
            boundarymatrix[5, 0] = 7; boundarymatrix[5, 1] = 5; boundarymatrix[5, 2] = 10; boundarymatrix[5, 3] = nzonesperfloor + 1;
            boundarymatrix[6, 0] = 6; boundarymatrix[6, 1] = 8; boundarymatrix[6, 2] = 10; boundarymatrix[6, 3] = nzonesperfloor + 1;
            boundarymatrix[7, 0] = 1; boundarymatrix[7, 1] = 7; boundarymatrix[7, 2] = 9; boundarymatrix[7, 3] = nzonesperfloor + 1;
            // Core 1 has no exterior wall. Its walls face Perimeter 1, Core 2, Perimeter 8 and
            // Perimeter 2, in surface order.
            boundarymatrix[8, 0] = 1; boundarymatrix[8, 1] = 10; boundarymatrix[8, 2] = 8; boundarymatrix[8, 3] = 2;

            // Core 2's walls 0–5 face Perimeter 7, Core 1, Perimeter 3, Perimeter 5, Perimeter 6
            // and Perimeter 4.
            boundarymatrix2[0] = 7;
            boundarymatrix2[1] = 9;
            boundarymatrix2[2] = 3;
            boundarymatrix2[3] = 5;
            boundarymatrix2[4] = 6;
            boundarymatrix2[5] = 4;

            // Short labels indexed by zone number minus one, so a boundarymatrix value can be used
            // directly after subtracting 1; unlike zonename, they carry no levelname.
            string[] zonenomenclature = new string[nzonesperfloor + 1];
            for (int i = 0; i < nperimeterzones; i++)
                zonenomenclature[i] = "Perimeter " + (i + 1).ToString();
            for (int j = 0; j < ncorezones; j++)
                zonenomenclature[j + nperimeterzones] = "Core " + (j + 1).ToString();
            zonenomenclature[nzonesperfloor] = "Exterior";


            // loop over boundary matrix to set all nomenclature
            for (int i = 0; i < nzonesperfloor - 1; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Each surface records the name of the zone that owns it.
                    zones[i].surfaces[j].zonename = zones[i].zonename;

                    // A wall facing zone k is named owner + "_Interior_" + own label + "_" + k's
                    // label. For example, zone 0 wall 0 with levelname "L1" becomes "L1_Perimeter
                    // 1_Interior_Perimeter 1_Perimeter 8", and its twin in zone 7 has the labels
                    // reversed, so the two names differ. An outdoor wall is named owner +
                    // "_Exterior".
                    if (boundarymatrix[i, j] <= nzonesperfloor)
                        zones[i].surfaces[j].surfacename = zones[i].zonename + "_Interior_" + zonenomenclature[i] + "_" + zonenomenclature[boundarymatrix[i, j] - 1];
                    else if (boundarymatrix[i, j] == nzonesperfloor + 1)
                        zones[i].surfaces[j].surfacename = zones[i].zonename + "_Exterior";
                }
                // For zones 0–8, slot 4 is always the ceiling and slot 5 the floor.
                for (int j = 4; j < 6; j++)
                {
                    zones[i].surfaces[j].zonename = zones[i].zonename;
                    if (j == 4) zones[i].surfaces[j].surfacename = zones[i].zonename + "_Ceiling";
                    else if (j == 5) zones[i].surfaces[j].surfacename = zones[i].zonename + "_Floor";
                }
            }
            // now one last pass through to finish out zone itself

            for (int i = 0; i < 6; i++)
            {
                zones[nzonesperfloor - 1].surfaces[i].zonename = zones[nzonesperfloor - 1].zonename;
                // Core 2 uses the same naming with boundarymatrix2 and its own label "Core 2". All
                // six of its entries are at most 10, so every wall takes an _Interior_ name.
                if (boundarymatrix2[i] <= nzonesperfloor)
                    zones[nzonesperfloor - 1].surfaces[i].surfacename = zones[nzonesperfloor - 1].zonename + "_Interior_" + zonenomenclature[nzonesperfloor - 1] + "_" + zonenomenclature[boundarymatrix2[i] - 1];
                else if (boundarymatrix2[i] == nzonesperfloor + 1)
                    zones[nzonesperfloor - 1].surfaces[i].surfacename = zones[nzonesperfloor - 1].zonename + "_Exterior";
            }
            // Core 2's ceiling and floor come after its six walls, in slots 6 and 7. Later code
            // that addresses a zone ceiling or floor switches to these indices when the zone is
            // the last one.
            for (int i = 6; i < 8; i++)
            {
                zones[nzonesperfloor - 1].surfaces[i].zonename = zones[nzonesperfloor - 1].zonename;
                if (i == 6) zones[nzonesperfloor - 1].surfaces[i].surfacename = zones[nzonesperfloor - 1].zonename + "_Ceiling";
                else if (i == 7) zones[nzonesperfloor - 1].surfaces[i].surfacename = zones[nzonesperfloor - 1].zonename + "_Floor";
            }

            // now do all the plenum
            if (plenumflag1)
            {
                // Plenum names are appended to the zone name with no separator, for example
                // "L1_PlenumExterior_1". Layout 1 indices: 0–7 walls, 8–15 perimeter ceilings,
                // 16–17 core ceilings, 18–25 perimeter floors, 26–27 core floors.
                for (int i = 0; i < nperimeterzones; i++)
                    plenum.surfaces[i].surfacename = plenum.zonename + "Exterior_" + (i + 1).ToString();
                for (int i = 0; i < nperimeterzones; i++)
                    plenum.surfaces[i + nperimeterzones].surfacename = plenum.zonename + "Ceiling_" + (i + 1).ToString();
                for (int i = 0; i < ncorezones; i++)
                    plenum.surfaces[i + 2 * nperimeterzones].surfacename = plenum.zonename + "Ceiling_Core" + (i + 1).ToString();
                for (int i = 0; i < nperimeterzones; i++)
                    plenum.surfaces[i + 2 * nperimeterzones + ncorezones].surfacename = plenum.zonename + "Floor_" + (i + 1).ToString();
                for (int i = 0; i < ncorezones; i++)
                    plenum.surfaces[i + 3 * nperimeterzones + ncorezones].surfacename = plenum.zonename + "Floor_Core" + (i + 1).ToString();
            }
            if (plenumflag2)
            {
                // Layout 2 indices: 0–7 walls, 8 the single ceiling, 9–16 perimeter floors and
                // 17–18 core floors. The floor piece under zone i therefore sits at i +
                // nperimeterzones + 1.
                for (int i = 0; i < nperimeterzones; i++)
                    plenum.surfaces[i].surfacename = plenum.zonename + "Exterior_" + (i + 1).ToString();
                // The single ceiling name has no numeric suffix.
                plenum.surfaces[nperimeterzones].surfacename = plenum.zonename + "Ceiling";
                for (int i = 0; i < nperimeterzones; i++)
                    plenum.surfaces[i + nperimeterzones +1].surfacename = plenum.zonename + "Floor_" + (i + 1).ToString();
                for (int i = 0; i < ncorezones; i++)
                    plenum.surfaces[i + 2 * nperimeterzones +1].surfacename = plenum.zonename + "Floor_Core" + (i + 1).ToString();
            }

            if (basementflag)
            {
                // Basement indices: 0–7 walls, 8–15 perimeter ceilings, 16–17 core ceilings and 18
                // the single floor, which also has no suffix.
                for (int i = 0; i < nperimeterzones; i++)
                    bsmt.surfaces[i].surfacename = bsmt.zonename + "Exterior_" + (i + 1).ToString();
                for (int i = 0; i < nperimeterzones; i++)
                    bsmt.surfaces[i + nperimeterzones].surfacename = bsmt.zonename + "Ceiling_" + (i + 1).ToString();
                for (int i = 0; i < ncorezones; i++)
                    bsmt.surfaces[i + 2 * nperimeterzones].surfacename = bsmt.zonename + "Ceiling_Core" + (i + 1).ToString();
                bsmt.surfaces[2 * nperimeterzones + ncorezones].surfacename = bsmt.zonename + "Floor";
            }



            // now for the boundary conditions of EACH surface
            for (int i = 0; i < nzonesperfloor - 1; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (boundarymatrix[i, j] <= nzonesperfloor)// currently assumes interior surfaces will all be adjacent
                    {
                        // The wall links to its twin, zones[neighbour].surfaces[k], where
                        // matrixinverse finds k as the neighbour's wall that faces back. For
                        // example, zone 0 wall 0 faces zone index 7; row 7 holds 1 at position 0,
                        // so the target is zones[7].surfaces[0]. Interior walls get no wind or
                        // sun.
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Surface; zones[i].surfaces[j].outsideboundaryconditionobject = zones[boundarymatrix[i, j] - 1].surfaces[matrixinverse(i, j, boundarymatrix, boundarymatrix2, nzonesperfloor, 4)].surfacename;
                        zones[i].surfaces[j].windexposure = WindExposure.NoWind; zones[i].surfaces[j].sunexposure = SunExposure.NoSun;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Wall; zones[i].surfaces[j].viewfactor = -1001;
                    }
                    else if (boundarymatrix[i, j] == nzonesperfloor + 1)
                    {
                        // Outdoor walls carry an empty boundary object and are exposed to wind and
                        // sun.
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Outdoors; zones[i].surfaces[j].outsideboundaryconditionobject = "";
                        zones[i].surfaces[j].windexposure = WindExposure.Windexposed; zones[i].surfaces[j].sunexposure = SunExposure.Sunexposed;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Wall; zones[i].surfaces[j].viewfactor = -1001;
                    }
                    else
                        continue;
                }
                for (int j = 4; j < 6; j++)
                {
                    if (j == 4)
                    {
                        // Ceilings start unexposed. aboveroof later switches them to exposed roofs
                        // on a top floor.
                        zones[i].surfaces[j].windexposure = WindExposure.NoWind; zones[i].surfaces[j].sunexposure = SunExposure.NoSun;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Ceiling;
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Surface;
                        // The ceiling links to the plenum floor piece above its zone: index i + 9
                        // in layout 2 and i + 18 in layout 1. For zone 8 these are indices 17 and
                        // 26, both named with "Floor_Core1". With no plenum, no object is written
                        // here, and it stays unset until defineabove or aboveabstractnoplenum sets
                        // it.
                        if (plenumflag2)
                            zones[i].surfaces[j].outsideboundaryconditionobject = plenum.surfaces[i + nperimeterzones + 1].surfacename;
                        else if (plenumflag1)
                            zones[i].surfaces[j].outsideboundaryconditionobject = plenum.surfaces[i + 2 * nperimeterzones + ncorezones].surfacename;
                        else
                            zones[i].surfaces[j].viewfactor = -1001;
                    }
                    if (j == 5)
                    {
                        zones[i].surfaces[j].windexposure = WindExposure.NoWind; zones[i].surfaces[j].sunexposure = SunExposure.NoSun;
                        zones[i].surfaces[j].surfacetype = SurfaceType.Floor;
                        // Floors start on the ground with an empty object. definebelow or
                        // belowabstract later relink them to a surface for upper floors.
                        zones[i].surfaces[j].outsideboundarycondition = Outside.Ground;
                        zones[i].surfaces[j].outsideboundaryconditionobject = "";
                        zones[i].surfaces[j].viewfactor = -1001;
                    }
                }
            }

            // now for the last zone
            for (int j = 0; j < 6; j++)
            {
                if (boundarymatrix2[j] <= nzonesperfloor)// currently assumes interior surfaces will all be adjacent
                {
                    // Core 2's walls all link back to neighbours. matrixinverse is called with i =
                    // 9 and resolves through boundarymatrix2, because row 9 of boundarymatrix is
                    // zero. For example, wall 0 faces zone index 6, whose row holds 10 at position
                    // 2, so the target is zones[6].surfaces[2].
                    zones[nzonesperfloor - 1].surfaces[j].outsideboundarycondition = Outside.Surface;
                    zones[nzonesperfloor - 1].surfaces[j].outsideboundaryconditionobject
                        = zones[boundarymatrix2[j] - 1].surfaces[matrixinverse(nzonesperfloor - 1, j, boundarymatrix,
                            boundarymatrix2, nzonesperfloor, 4)].surfacename;
                    zones[nzonesperfloor - 1].surfaces[j].windexposure = WindExposure.NoWind; zones[nzonesperfloor - 1].surfaces[j].sunexposure = SunExposure.NoSun;
                    zones[nzonesperfloor - 1].surfaces[j].surfacetype = SurfaceType.Wall; zones[nzonesperfloor - 1].surfaces[j].viewfactor = -1001;
                }
                else
                    continue;
            }
            // Core 2's ceiling in slot 6 gets the same settings the loop above gives slot 4 of the
            // other zones.
            zones[nzonesperfloor - 1].surfaces[6].windexposure = WindExposure.NoWind;
            zones[nzonesperfloor - 1].surfaces[6].sunexposure = SunExposure.NoSun;
            zones[nzonesperfloor - 1].surfaces[6].surfacetype = SurfaceType.Ceiling;
            zones[nzonesperfloor - 1].surfaces[6].outsideboundarycondition = Outside.Surface;
            // Index 9 + 8 + 1 = 18 in layout 2 and 9 + 16 + 2 = 27 in layout 1 are both the
            // Floor_Core2 piece, matching what the loop above would give for i = 9.
            if (plenumflag2)
                zones[nzonesperfloor - 1].surfaces[6].outsideboundaryconditionobject = plenum.surfaces[nzonesperfloor - 1 + nperimeterzones + 1].surfacename;
            else if (plenumflag1)
                zones[nzonesperfloor - 1].surfaces[6].outsideboundaryconditionobject = plenum.surfaces[nzonesperfloor - 1 + 2 * nperimeterzones + ncorezones].surfacename;
            else
                zones[nzonesperfloor - 1].surfaces[6].viewfactor = -1001;
            zones[nzonesperfloor - 1].surfaces[7].windexposure = WindExposure.NoWind;
            zones[nzonesperfloor - 1].surfaces[7].sunexposure = SunExposure.NoSun;
            zones[nzonesperfloor - 1].surfaces[7].surfacetype = SurfaceType.Floor;
            // Core 2's floor in slot 7 starts on the ground like the others.
            zones[nzonesperfloor - 1].surfaces[7].outsideboundarycondition = Outside.Ground;
            zones[nzonesperfloor - 1].surfaces[7].outsideboundaryconditionobject = "";
            zones[nzonesperfloor - 1].surfaces[7].viewfactor = -1001;

            // now set up the plenum boundary conditions
            if (plenumflag1)
            {
                for (int i = 0; i < nperimeterzones; i++)
                {
                    // Plenum surfaces get their owning zone name here rather than in the naming
                    // pass. Walls 0–7 face outdoors and are exposed.
                    plenum.surfaces[i].zonename = plenum.zonename;
                    plenum.surfaces[i].outsideboundarycondition = Outside.Outdoors; plenum.surfaces[i].outsideboundaryconditionobject = "";
                    plenum.surfaces[i].windexposure = WindExposure.Windexposed; plenum.surfaces[i].sunexposure = SunExposure.Sunexposed;
                    plenum.surfaces[i].viewfactor = -1001; plenum.surfaces[i].surfacetype = SurfaceType.Wall;
                }

                for (int i = 0; i < nzonesperfloor; i++)
                {
                    // Indices 8–17 are the ten ceiling pieces. Their objects stay empty until
                    // defineaboveplenum fills them with names from the floor above.
                    plenum.surfaces[i + nperimeterzones].zonename = plenum.zonename;
                    plenum.surfaces[i + nperimeterzones].outsideboundarycondition = Outside.Surface; plenum.surfaces[i + nperimeterzones].outsideboundaryconditionobject = "";
                    plenum.surfaces[i + nperimeterzones].windexposure = WindExposure.NoWind; plenum.surfaces[i + nperimeterzones].sunexposure = SunExposure.NoSun;
                    plenum.surfaces[i + nperimeterzones].viewfactor = -1001; plenum.surfaces[i + nperimeterzones].surfacetype = SurfaceType.Ceiling;
                }
                // Plenum floors 18-27 point back at each zone's ceiling, surfaces[4], or
                // surfaces[6] for the last zone.
                for (int i = 0; i < nzonesperfloor; i++)
                {
                    // Index i + 18 is the same slot the zone ceilings were pointed at above, so
                    // each zone ceiling and its plenum floor piece name each other.
                    plenum.surfaces[i + (nzonesperfloor + nperimeterzones)].zonename = plenum.zonename;
                    plenum.surfaces[i + nzonesperfloor + nperimeterzones].outsideboundarycondition = Outside.Surface;
                    plenum.surfaces[i + (nzonesperfloor + nperimeterzones)].outsideboundaryconditionobject
                        = zones[i].surfaces[i == nzonesperfloor - 1 ? 6 : 4].surfacename;
                    plenum.surfaces[i + (nzonesperfloor + nperimeterzones)].windexposure = WindExposure.NoWind;
                    plenum.surfaces[i + (nzonesperfloor + nperimeterzones)].sunexposure = SunExposure.NoSun;
                    plenum.surfaces[i + nzonesperfloor + nperimeterzones].viewfactor = -1001;
                    plenum.surfaces[i + (nzonesperfloor + nperimeterzones)].surfacetype = SurfaceType.Floor;
                }
            }
            if (plenumflag2)
            {
                for (int i = 0; i < nperimeterzones; i++)
                {
                    plenum.surfaces[i].zonename = plenum.zonename;
                    plenum.surfaces[i].outsideboundarycondition = Outside.Outdoors; plenum.surfaces[i].outsideboundaryconditionobject = "";
                    plenum.surfaces[i].windexposure = WindExposure.Windexposed; plenum.surfaces[i].sunexposure
                        = SunExposure.Sunexposed;
                    plenum.surfaces[i].viewfactor = -1001; plenum.surfaces[i].surfacetype = SurfaceType.Wall;
                }
                // Layout 2's single surface at index 8 is an exposed roof facing outdoors.
                // aboveabstractplenum can later turn it into a self-linked ceiling for a floor
                // that has another floor above.
                plenum.surfaces[nperimeterzones].zonename = plenum.zonename;
                plenum.surfaces[nperimeterzones].outsideboundarycondition = Outside.Outdoors; plenum.surfaces[nperimeterzones].outsideboundaryconditionobject = "";
                plenum.surfaces[nperimeterzones].windexposure = WindExposure.Windexposed; plenum.surfaces[nperimeterzones].sunexposure = SunExposure.Sunexposed;
                plenum.surfaces[nperimeterzones].viewfactor = -1001; plenum.surfaces[nperimeterzones].surfacetype = SurfaceType.Roof;
                for (int i = 0; i < nzonesperfloor; i++)
                {
                    // Floor pieces 9–18 link back to each zone's ceiling, mirroring the i + 9
                    // links set from the zone side.
                    plenum.surfaces[i + nperimeterzones + 1].zonename = plenum.zonename;
                    plenum.surfaces[i + nperimeterzones + 1].outsideboundarycondition = Outside.Surface;
                    // As with plenumflag1, the last zone's ceiling is its surfaces[6].
                    plenum.surfaces[i + nperimeterzones + 1].outsideboundaryconditionobject
                        = zones[i].surfaces[i == nzonesperfloor - 1 ? 6 : 4].surfacename;
                    plenum.surfaces[i + nperimeterzones + 1].windexposure = WindExposure.NoWind;
                    plenum.surfaces[i + nperimeterzones + 1].sunexposure = SunExposure.NoSun;
                    plenum.surfaces[i + nperimeterzones + 1].viewfactor = -1001;
                    plenum.surfaces[i + nperimeterzones + 1].surfacetype = SurfaceType.Floor;
                }
            }

            if (basementflag)
            {
                for (int i = 0; i < nperimeterzones; i++)
                {
                    // Basement walls 0–7 sit against the ground with no wind or sun.
                    bsmt.surfaces[i].zonename = bsmt.zonename;
                    bsmt.surfaces[i].outsideboundarycondition = Outside.Ground; bsmt.surfaces[i].outsideboundaryconditionobject = "";
                    bsmt.surfaces[i].surfacetype = SurfaceType.Wall; bsmt.surfaces[i].windexposure = WindExposure.NoWind;
                    bsmt.surfaces[i].sunexposure = SunExposure.NoSun; bsmt.surfaces[i].viewfactor = -1001;
                }
                // Basement ceiling pieces 8–17 are Surface-bounded but get empty objects here;
                // defineabovebasement supplies the names of the zone floors above.
                for (int i = 0; i < nzonesperfloor; i++)
                {
                    bsmt.surfaces[i + nperimeterzones].zonename = bsmt.zonename;
                    bsmt.surfaces[i + nperimeterzones].outsideboundarycondition = Outside.Surface;
                    bsmt.surfaces[i + nperimeterzones].outsideboundaryconditionobject = "";
                    bsmt.surfaces[i + nperimeterzones].windexposure = WindExposure.NoWind; bsmt.surfaces[i + nperimeterzones].sunexposure
                        = SunExposure.NoSun;
                    bsmt.surfaces[i + nperimeterzones].viewfactor = -1001;
                    bsmt.surfaces[i + nperimeterzones].surfacetype = SurfaceType.Ceiling;
                }
                // Index 18, the single basement floor, sits on the ground.
                bsmt.surfaces[nzonesperfloor + nperimeterzones].zonename = bsmt.zonename;
                bsmt.surfaces[nzonesperfloor + nperimeterzones].outsideboundarycondition = Outside.Ground;
                bsmt.surfaces[nzonesperfloor + nperimeterzones].outsideboundaryconditionobject = "";
                bsmt.surfaces[nzonesperfloor + nperimeterzones].windexposure = WindExposure.NoWind;
                bsmt.surfaces[nzonesperfloor + nperimeterzones].sunexposure = SunExposure.NoSun;
                bsmt.surfaces[nzonesperfloor + nperimeterzones].viewfactor = -1001;
                bsmt.surfaces[nzonesperfloor + nperimeterzones].surfacetype = SurfaceType.Floor;
            }
        }
        /// <summary>
        /// Turns every zone ceiling into an exposed roof: slot 4 for zones 0–8 and slot 6 for Core
        /// 2. The outside boundary object is not cleared, so a name set by setupnomenclature stays
        /// on the surface. Walls and floors are left unchanged.
        /// </summary>
        public void aboveroof() //ext roof is a roof
        {
            for (int j = 0; j < nzonesperfloor - 1; j++)
            {
                zones[j].surfaces[4].outsideboundarycondition = Outside.Outdoors;
                zones[j].surfaces[4].windexposure = WindExposure.Windexposed; zones[j].surfaces[4].sunexposure = SunExposure.Sunexposed;
                zones[j].surfaces[4].surfacetype = SurfaceType.Roof;
            }
            zones[nzonesperfloor - 1].surfaces[6].outsideboundarycondition = Outside.Outdoors;
            zones[nzonesperfloor - 1].surfaces[6].windexposure = WindExposure.Windexposed; zones[nzonesperfloor - 1].surfaces[6].sunexposure = SunExposure.Sunexposed;
            zones[nzonesperfloor - 1].surfaces[6].surfacetype = SurfaceType.Roof;
        }
        /// <summary>
        /// Copies abovesurfacenames[0..9] into the objects of plenum.surfaces[8..17], entry j into
        /// nperimeterzones + j. The array needs at least nzonesperfloor entries in zone order. In
        /// layout 1 those slots are the ten ceiling pieces.
        /// </summary>
        public void defineaboveplenum(string[] abovesurfacenames)
        {
            for (int j = 0; j < nzonesperfloor; j++)
                plenum.surfaces[j + nperimeterzones].outsideboundaryconditionobject = abovesurfacenames[j]; //above plenum floor
        }
        /// <summary>
        /// Points each zone ceiling at a surface on the floor above; entry 9 goes to Core 2's
        /// ceiling in slot 6. Only the object changes; the Surface condition set by
        /// setupnomenclature stays, so this must not follow aboveroof if a linked ceiling is
        /// wanted.
        /// </summary>
        public void defineabove(string[] abovesurfacenames)//next floor is an interzone ceiling below it.
        {
            for (int j = 0; j < nzonesperfloor - 1; j++)
                zones[j].surfaces[4].outsideboundaryconditionobject = abovesurfacenames[j];
            zones[nzonesperfloor - 1].surfaces[6].outsideboundaryconditionobject = abovesurfacenames[nzonesperfloor - 1];
        }
        /// <summary>
        /// Links each zone floor to a surface below and switches its condition from Ground to
        /// Surface. Entry j must name the ceiling over zone j, and entry 9 goes to Core 2's floor
        /// in slot 7.
        /// </summary>
        public void definebelow(string[] belowsurfacenames) //interzone floor
        {
            for (int j = 0; j < nzonesperfloor - 1; j++)
            {
                zones[j].surfaces[5].outsideboundarycondition = Outside.Surface;
                zones[j].surfaces[5].outsideboundaryconditionobject = belowsurfacenames[j];
            }
            zones[nzonesperfloor - 1].surfaces[7].outsideboundarycondition = Outside.Surface;
            zones[nzonesperfloor - 1].surfaces[7].outsideboundaryconditionobject = belowsurfacenames[nzonesperfloor - 1];
        }
        /// <summary>
        /// Writes basement ceiling objects 8–17 from abovesurfacenames[0..9]; entry j should name
        /// the floor of zone j above.
        /// </summary>
        public void defineabovebasement(string[] abovesurfacenames)
        {
            for (int j = 0; j < nzonesperfloor; j++)
                bsmt.surfaces[j + nperimeterzones].outsideboundaryconditionobject = abovesurfacenames[j]; //above basement floor
        }

        /// <summary>
        /// Turns slot nperimeterzones (8), the single roof in layout 2, into a ceiling whose
        /// outside surface is itself rather than outdoors. Exposure flags set earlier are not
        /// changed.
        /// </summary>
        public void aboveabstractplenum()
        {
            plenum.surfaces[nperimeterzones].outsideboundarycondition = Outside.Surface;
            plenum.surfaces[nperimeterzones].surfacetype = SurfaceType.Ceiling;
            plenum.surfaces[nperimeterzones].outsideboundaryconditionobject = plenum.surfaces[nperimeterzones].surfacename;
        }
        /// <summary>
        /// Each zone ceiling names itself as its outside surface; the last zone's ceiling is
        /// surface 6.
        /// </summary>
        public void aboveabstractnoplenum()
        {
            // Only the surface type, condition and object change. Wind and sun exposure keep
            // whatever earlier calls such as aboveroof set.
            for (int j = 0; j < nzonesperfloor - 1; j++)
            {
                zones[j].surfaces[4].surfacetype = SurfaceType.Ceiling;
                zones[j].surfaces[4].outsideboundarycondition = Outside.Surface;
                zones[j].surfaces[4].outsideboundaryconditionobject = zones[j].surfaces[4].surfacename;
            }
            zones[nzonesperfloor - 1].surfaces[6].surfacetype = SurfaceType.Ceiling;
            zones[nzonesperfloor - 1].surfaces[6].outsideboundarycondition = Outside.Surface;
            zones[nzonesperfloor - 1].surfaces[6].outsideboundaryconditionobject = zones[nzonesperfloor - 1].surfaces[6].surfacename;
        }
        /// <summary>
        /// Links each zone floor to itself instead of the ground: slot 5 for zones 0–8 and slot 7
        /// for Core 2.
        /// </summary>
        public void belowabstract() //basement bottom and ground floor top
        {
            for (int j = 0; j < nzonesperfloor - 1; j++)
            {
                zones[j].surfaces[5].outsideboundarycondition = Outside.Surface;
                zones[j].surfaces[5].outsideboundaryconditionobject = zones[j].surfaces[5].surfacename;
            }
            zones[nzonesperfloor - 1].surfaces[7].outsideboundarycondition = Outside.Surface;
            zones[nzonesperfloor - 1].surfaces[7].outsideboundaryconditionobject = zones[nzonesperfloor - 1].surfaces[7].surfacename;
        }

        /// <summary>
        /// Sets the same multiplier on all ten zones and, when either plenum layout is on, on the
        /// plenum. The basement multiplier is not touched.
        /// </summary>
        public void midfloormultiply(int nlevels) //set multipliers on all zones.
        {
            for (int i = 0; i < nzonesperfloor; i++) zones[i].multiplier = nlevels;
            if (plenumflag1 || plenumflag2)
                plenum.multiplier = nlevels;
        }
        /// <summary>
        /// Given zone i (0-based) and its wall j, returns the wall index k in the neighbouring zone
        /// that faces back to zone i, so the two twins can name each other. d1 and d2 are passed as
        /// nzonesperfloor and 4 by every caller. When nothing matches, k stays 0; when several
        /// entries match, the last one wins.
        /// </summary>
        public int matrixinverse(int i, int j, int[,] matrix, int[] matrix2, int d1, int d2)
        {
            // 0 is what the caller receives if no search below finds a match.
            int k=0;
            int i2=0;


            // For Core 2 (i = 9), walls 0–3 still enter this branch because j < 4; only walls 4
            // and 5 reach the else.
            if (i < d1 && j <d2 )
            {
                // i2 is the neighbour's 0-based zone index.
                i2 = matrix[i,j] - 1;              

                // Core 2's walls are listed in matrix2, not in a row of matrix, so search there
                // for i + 1. For example, zone 8 wall 1 holds 10; matrix2[1] is 9, so k = 1.
                if (i2 == nzonesperfloor - 1)// is the ith zone equal to the jth boundary el of the last zone
                {                    
                    for (int q = 0; q < 6; q++)
                    {
                        if (matrix2[q] == i + 1)
                        {
                            k = q;
                        }
                    }
                }
                else
                {
                    if ((matrix[i, j] - 1) < 0) // trying to find surface which touches ground.  this loops a zero as its i2 and it throws an index exception error
                    {
                        // A zero entry is what row 9 holds, so calls for Core 2 walls 0–3 land
                        // here and take the neighbour from matrix2[j]. For example, j = 2 gives
                        // neighbour index 2, whose row holds 10 at position 2, so k = 2.
                        i2 = matrix2[j] - 1;
                        for (int p = 0; p < 4; p++) // there are four possible boundary conditons for every surface type
                            if (matrix[i2, p] == i + 1)
                            {
                                k = p;
                            }

                    }
                    else
                        for (int p = 0; p < 4; p++) // there are four possible boundary conditons for every surface type
                        if (matrix[i2, p] == i + 1)
                        {
                            // Search the neighbour's row for this zone's number. For example, zone
                            // 1 wall 0 holds 1, so neighbour index 0; row 0 holds 2 at position 1,
                            // so k = 1.
                            k = p;
                        }
                }
            }
            else
            {
                // Reached for Core 2 walls 4 and 5. For example, wall 4 faces zone index 5
                // (matrix2[4] is 6), whose row holds 10 at position 2, so k = 2.
                i2 = matrix2[j] - 1;  //we are on last surface but not including the floor or ceiling                
                for (int p = 0; p < 4; p++) // there are four possible boundary conditons for every surface type
                    if (matrix[i2, p] == i + 1)
                    {
                       k = p;
                    }
            }
            return k;
        }
        /// <summary>
        /// Returns 32 points. Indices 0–7 trace the outer T outline at height z, 8–15 form an inner
        /// ring inset by c, and 16–31 repeat both rings at z + h. The bar spans x 0..a over y b −
        /// E2..b, and the stem spans x O1..O1 + E1 from y 0 up to the bar. Example: a = 30, b = 20,
        /// c = 3, E1 = 10, E2 = 8, O1 = 10 gives v0 = (10,0), v1 = (20,0), v3 = (30,12), v8 =
        /// (13,3) and v13 = (3,17).
        /// </summary>
        public double[,] generalvertices(double a, double b, double c, double h, double z, double E1, double E2, double O1)
        {
            double[,] v = new double[32, 3];
            v[0, 0] = O1; v[0, 1] = 0; v[0, 2] = z;
            v[1, 0] = O1 + E1; v[1, 1] = 0; v[1, 2] = z;
            v[2, 0] = O1 + E1; v[2, 1] = b - E2; v[2, 2] = z;
            v[3, 0] = a; v[3, 1] = b - E2; v[3, 2] = z;
            v[4, 0] = a; v[4, 1] = b; v[4, 2] = z;
            v[5, 0] = 0; v[5, 1] = b; v[5, 2] = z;
            v[6, 0] = 0; v[6, 1] = b - E2; v[6, 2] = z;
            v[7, 0] = O1; v[7, 1] = b - E2; v[7, 2] = z;
            // Points 8–15 follow 0–7 moved inward by c on both axes. These are the inner corners
            // where perimeter zones meet the cores; the diagonal from v0 to v8, for example, is
            // the wall between Perimeter 1 and Perimeter 8.
            v[8, 0] = O1 + c; v[8, 1] = c; v[8, 2] = z;
            v[9, 0] = O1 + E1 - c; v[9, 1] = c; v[9, 2] = z;
            v[10, 0] = O1 + E1 - c; v[10, 1] = b - E2 + c; v[10, 2] = z;
            v[11, 0] = a - c; v[11, 1] = b - E2 + c; v[11, 2] = z;
            v[12, 0] = a - c; v[12, 1] = b - c; v[12, 2] = z;
            v[13, 0] = c; v[13, 1] = b - c; v[13, 2] = z;
            v[14, 0] = c; v[14, 1] = b - E2 + c; v[14, 2] = z;
            v[15, 0] = O1 + c; v[15, 1] = b - E2 + c; v[15, 2] = z;
            // Each upper point v[i + 16] keeps the x and y of v[i] and adds h, so 1-based point n
            // + 16 always lies directly above point n.
            for (int i = 0; i < 16; i++)
                for (int j = 0; j < 3; j++)
                {
                    if (j < 2) v[i + 16, j] = v[i, j];// copy x and y
                    else if (j == 2) v[i + 16, j] = v[i, j] + h;// raise height
                }
            return v;
        }
        /// <summary>
        /// Writes vertices into every zone surface, using a point table built the same way as in
        /// generalvertices but inline. Surfaces must already exist, so setupnomenclature runs
        /// first. Here z is the floor elevation and h the rise to the ceiling ring.
        /// </summary>
        public void setupvertices(double a, double b, double c, double h, double z, double E1, double E2, double O1) //all for first floor
        {
            double[,] v = new double[32, 3];
            v[0, 0] = O1; v[0, 1] = 0; v[0, 2] = z;
            v[1, 0] = O1 + E1; v[1, 1] = 0; v[1, 2] = z;
            v[2, 0] = O1 + E1; v[2, 1] = b - E2; v[2, 2] = z;
            v[3, 0] = a; v[3, 1] = b - E2; v[3, 2] = z;
            v[4, 0] = a; v[4, 1] = b; v[4, 2] = z;
            v[5, 0] = 0; v[5, 1] = b; v[5, 2] = z;
            v[6, 0] = 0; v[6, 1] = b - E2; v[6, 2] = z;
            v[7, 0] = O1; v[7, 1] = b - E2; v[7, 2] = z;
            v[8, 0] = O1 + c; v[8, 1] = c; v[8, 2] = z;
            v[9, 0] = O1 + E1 - c; v[9, 1] = c; v[9, 2] = z;
            v[10, 0] = O1 + E1 - c; v[10, 1] = b - E2 + c; v[10, 2] = z;
            v[11, 0] = a - c; v[11, 1] = b - E2 + c; v[11, 2] = z;
            v[12, 0] = a - c; v[12, 1] = b - c; v[12, 2] = z;
            v[13, 0] = c; v[13, 1] = b - c; v[13, 2] = z;
            v[14, 0] = c; v[14, 1] = b - E2 + c; v[14, 2] = z;
            v[15, 0] = O1 + c; v[15, 1] = b - E2 + c; v[15, 2] = z;
            for (int i = 0; i < 16; i++)
                for (int j = 0; j < 3; j++)
                {
                    if (j < 2) v[i + 16, j] = v[i, j];// copy x and y
                    else if (j == 2) v[i + 16, j] = v[i, j] + h;// raise height
                }


            // zonevertices[zone, surface, corner] holds 1-based point numbers for zones 0–8. The
            // zone-9 row is never filled, because Core 2 takes its eight surfaces from
            // endvertices.
            int[,,] zonevertices = new int[nzonesperfloor, 6, 4];
            int[,] endvertices = new int[8, 4];
            // this is still hard coded to this particular geometry!!!

            // first zone
            zonevertices[0, 0, 0] = 25; zonevertices[0, 0, 1] = 9; zonevertices[0, 0, 2] = 1; zonevertices[0, 0, 3] = 17;
            // Zone 0 wall 0 runs from v0 to inner corner v8 (points 1 and 9 with their raised
            // copies 17 and 25). Zone 7 wall 0 lists the same four points in reverse order, and it
            // is the twin this wall is linked to in setupnomenclature.
            zonevertices[0, 1, 0] = 18; zonevertices[0, 1, 1] = 2; zonevertices[0, 1, 2] = 10; zonevertices[0, 1, 3] = 26;
            zonevertices[0, 2, 0] = 26; zonevertices[0, 2, 1] = 10; zonevertices[0, 2, 2] = 9; zonevertices[0, 2, 3] = 25;
            zonevertices[0, 3, 0] = 17; zonevertices[0, 3, 1] = 1; zonevertices[0, 3, 2] = 2; zonevertices[0, 3, 3] = 18;
            zonevertices[0, 4, 0] = 25; zonevertices[0, 4, 1] = 17; zonevertices[0, 4, 2] = 18; zonevertices[0, 4, 3] = 26;
            // For zones 0–8, slot 4 uses only raised points (17–32) and slot 5 only base points
            // (1–16), matching the ceiling and floor roles given in setupnomenclature.
            zonevertices[0, 5, 0] = 10; zonevertices[0, 5, 1] = 2; zonevertices[0, 5, 2] = 1; zonevertices[0, 5, 3] = 9;

            // second zone
            zonevertices[1, 0, 0] = 26; zonevertices[1, 0, 1] = 10; zonevertices[1, 0, 2] = 2; zonevertices[1, 0, 3] = 18;
            zonevertices[1, 1, 0] = 19; zonevertices[1, 1, 1] = 3; zonevertices[1, 1, 2] = 11; zonevertices[1, 1, 3] = 27;
            zonevertices[1, 2, 0] = 27; zonevertices[1, 2, 1] = 11; zonevertices[1, 2, 2] = 10; zonevertices[1, 2, 3] = 26;
            zonevertices[1, 3, 0] = 18; zonevertices[1, 3, 1] = 2; zonevertices[1, 3, 2] = 3; zonevertices[1, 3, 3] = 19;
            zonevertices[1, 4, 0] = 27; zonevertices[1, 4, 1] = 26; zonevertices[1, 4, 2] = 18; zonevertices[1, 4, 3] = 19;
            zonevertices[1, 5, 0] = 3; zonevertices[1, 5, 1] = 2; zonevertices[1, 5, 2] = 10; zonevertices[1, 5, 3] = 11;

            // third zone
            zonevertices[2, 0, 0] = 27; zonevertices[2, 0, 1] = 11; zonevertices[2, 0, 2] = 3; zonevertices[2, 0, 3] = 19;
            zonevertices[2, 1, 0] = 28; zonevertices[2, 1, 1] = 12; zonevertices[2, 1, 2] = 4; zonevertices[2, 1, 3] = 20;
            zonevertices[2, 2, 0] = 28; zonevertices[2, 2, 1] = 12; zonevertices[2, 2, 2] = 11; zonevertices[2, 2, 3] = 27;
            zonevertices[2, 3, 0] = 19; zonevertices[2, 3, 1] = 3; zonevertices[2, 3, 2] = 4; zonevertices[2, 3, 3] = 20;
            zonevertices[2, 4, 0] = 27; zonevertices[2, 4, 1] = 19; zonevertices[2, 4, 2] = 20; zonevertices[2, 4, 3] = 28;
            zonevertices[2, 5, 0] = 12; zonevertices[2, 5, 1] = 4; zonevertices[2, 5, 2] = 3; zonevertices[2, 5, 3] = 11;

            // fourth zone
            zonevertices[3, 0, 0] = 20; zonevertices[3, 0, 1] = 4; zonevertices[3, 0, 2] = 12; zonevertices[3, 0, 3] = 28;
            zonevertices[3, 1, 0] = 21; zonevertices[3, 1, 1] = 5; zonevertices[3, 1, 2] = 13; zonevertices[3, 1, 3] = 29;
            zonevertices[3, 2, 0] = 29; zonevertices[3, 2, 1] = 13; zonevertices[3, 2, 2] = 12; zonevertices[3, 2, 3] = 28;
            zonevertices[3, 3, 0] = 20; zonevertices[3, 3, 1] = 4; zonevertices[3, 3, 2] = 5; zonevertices[3, 3, 3] = 21;
            zonevertices[3, 4, 0] = 29; zonevertices[3, 4, 1] = 28; zonevertices[3, 4, 2] = 20; zonevertices[3, 4, 3] = 21;
            zonevertices[3, 5, 0] = 5; zonevertices[3, 5, 1] = 4; zonevertices[3, 5, 2] = 12; zonevertices[3, 5, 3] = 13;

            // fifth zone
            zonevertices[4, 0, 0] = 22; zonevertices[4, 0, 1] = 6; zonevertices[4, 0, 2] = 14; zonevertices[4, 0, 3] = 30;
            zonevertices[4, 1, 0] = 29; zonevertices[4, 1, 1] = 13; zonevertices[4, 1, 2] = 5; zonevertices[4, 1, 3] = 21;
            zonevertices[4, 2, 0] = 30; zonevertices[4, 2, 1] = 14; zonevertices[4, 2, 2] = 13; zonevertices[4, 2, 3] = 29;
            zonevertices[4, 3, 0] = 21; zonevertices[4, 3, 1] = 5; zonevertices[4, 3, 2] = 6; zonevertices[4, 3, 3] = 22;
            zonevertices[4, 4, 0] = 22; zonevertices[4, 4, 1] = 30; zonevertices[4, 4, 2] = 29; zonevertices[4, 4, 3] = 21;
            zonevertices[4, 5, 0] = 5; zonevertices[4, 5, 1] = 13; zonevertices[4, 5, 2] = 14; zonevertices[4, 5, 3] = 6;

            // sixth zone
            zonevertices[5, 0, 0] = 23; zonevertices[5, 0, 1] = 7; zonevertices[5, 0, 2] = 15; zonevertices[5, 0, 3] = 31;
            zonevertices[5, 1, 0] = 30; zonevertices[5, 1, 1] = 14; zonevertices[5, 1, 2] = 6; zonevertices[5, 1, 3] = 22;
            zonevertices[5, 2, 0] = 31; zonevertices[5, 2, 1] = 15; zonevertices[5, 2, 2] = 14; zonevertices[5, 2, 3] = 30;
            zonevertices[5, 3, 0] = 22; zonevertices[5, 3, 1] = 6; zonevertices[5, 3, 2] = 7; zonevertices[5, 3, 3] = 23;
            zonevertices[5, 4, 0] = 22; zonevertices[5, 4, 1] = 23; zonevertices[5, 4, 2] = 31; zonevertices[5, 4, 3] = 30;
            zonevertices[5, 5, 0] = 14; zonevertices[5, 5, 1] = 15; zonevertices[5, 5, 2] = 7; zonevertices[5, 5, 3] = 6;

            // seventh zone
            zonevertices[6, 0, 0] = 31; zonevertices[6, 0, 1] = 15; zonevertices[6, 0, 2] = 7; zonevertices[6, 0, 3] = 23;
            zonevertices[6, 1, 0] = 24; zonevertices[6, 1, 1] = 8; zonevertices[6, 1, 2] = 16; zonevertices[6, 1, 3] = 32;
            zonevertices[6, 2, 0] = 32; zonevertices[6, 2, 1] = 16; zonevertices[6, 2, 2] = 15; zonevertices[6, 2, 3] = 31;
            zonevertices[6, 3, 0] = 23; zonevertices[6, 3, 1] = 7; zonevertices[6, 3, 2] = 8; zonevertices[6, 3, 3] = 24;
            zonevertices[6, 4, 0] = 31; zonevertices[6, 4, 1] = 23; zonevertices[6, 4, 2] = 24; zonevertices[6, 4, 3] = 32;
            zonevertices[6, 5, 0] = 16; zonevertices[6, 5, 1] = 8; zonevertices[6, 5, 2] = 7; zonevertices[6, 5, 3] = 15;

            // eighth zone
            zonevertices[7, 0, 0] = 17; zonevertices[7, 0, 1] = 1; zonevertices[7, 0, 2] = 9; zonevertices[7, 0, 3] = 25;
            zonevertices[7, 1, 0] = 32; zonevertices[7, 1, 1] = 16; zonevertices[7, 1, 2] = 8; zonevertices[7, 1, 3] = 24;
            zonevertices[7, 2, 0] = 25; zonevertices[7, 2, 1] = 9; zonevertices[7, 2, 2] = 16; zonevertices[7, 2, 3] = 32;
            zonevertices[7, 3, 0] = 24; zonevertices[7, 3, 1] = 8; zonevertices[7, 3, 2] = 1; zonevertices[7, 3, 3] = 17;
            zonevertices[7, 4, 0] = 24; zonevertices[7, 4, 1] = 17; zonevertices[7, 4, 2] = 25; zonevertices[7, 4, 3] = 32;
            zonevertices[7, 5, 0] = 16; zonevertices[7, 5, 1] = 9; zonevertices[7, 5, 2] = 1; zonevertices[7, 5, 3] = 8;

            // central the ninth zone            
            zonevertices[8, 0, 0] = 25; zonevertices[8, 0, 1] = 9; zonevertices[8, 0, 2] = 10; zonevertices[8, 0, 3] = 26;
            zonevertices[8, 1, 0] = 27; zonevertices[8, 1, 1] = 11; zonevertices[8, 1, 2] = 16; zonevertices[8, 1, 3] = 32;
            zonevertices[8, 2, 0] = 32; zonevertices[8, 2, 1] = 16; zonevertices[8, 2, 2] = 9; zonevertices[8, 2, 3] = 25;
            zonevertices[8, 3, 0] = 26; zonevertices[8, 3, 1] = 10; zonevertices[8, 3, 2] = 11; zonevertices[8, 3, 3] = 27;
            zonevertices[8, 4, 0] = 32; zonevertices[8, 4, 1] = 25; zonevertices[8, 4, 2] = 26; zonevertices[8, 4, 3] = 27;
            // Core 1's floor is zero-based v10, v9, v8 and v15, the inset rectangle inside the
            // stem, ending at y = b − E2 + c where Core 2 begins.
            zonevertices[8, 5, 0] = 11; zonevertices[8, 5, 1] = 10; zonevertices[8, 5, 2] = 9; zonevertices[8, 5, 3] = 16;

            // Rows 0–5 are Core 2's walls in the order of boundarymatrix2, each listing a
            // perimeter or core wall's points reversed. For example, row 0 is zone 6's wall 2
            // backwards. Row 6 is its ceiling and row 7 its floor.
            endvertices[0, 0] = 31; endvertices[0, 1] = 15; endvertices[0, 2] = 16; endvertices[0, 3] = 32;
            endvertices[1, 0] = 32; endvertices[1, 1] = 16; endvertices[1, 2] = 11; endvertices[1, 3] = 27;
            endvertices[2, 0] = 27; endvertices[2, 1] = 11; endvertices[2, 2] = 12; endvertices[2, 3] = 28;
            endvertices[3, 0] = 29; endvertices[3, 1] = 13; endvertices[3, 2] = 14; endvertices[3, 3] = 30;
            endvertices[4, 0] = 30; endvertices[4, 1] = 14; endvertices[4, 2] = 15; endvertices[4, 3] = 31;
            endvertices[5, 0] = 28; endvertices[5, 1] = 12; endvertices[5, 2] = 13; endvertices[5, 3] = 29;
            endvertices[6, 0] = 30; endvertices[6, 1] = 31; endvertices[6, 2] = 29; endvertices[6, 3] = 29; // for the interal window
            // The floor is zero-based v12, v11, v14 and v13, the inset rectangle inside the bar
            // from x = c to a − c.
            endvertices[7, 0] = 13; endvertices[7, 1] = 12; endvertices[7, 2] = 15; endvertices[7, 3] = 14;

            // based on above sets the vertices and its all done
            for (int k = 0; k < (nzonesperfloor - 1); k++)
            {
                // Each table number n is read as v[n − 1], so table values must lie in 1–32. A
                // zero entry would index −1 and throw.
                for (int j = 0; j < 6; j++)
                {
                    zones[k].surfaces[j].nvertices = 4;
                    for (int i = 0; i < 4; i++)
                        for (int p = 0; p < 3; p++)
                            zones[k].surfaces[j].vertex[i, p] = v[zonevertices[k, j, i] - 1, p];
                }
            }
            // an extra step for the last zone
            for (int j = 0; j < 8; j++)
            {
                // Core 2 needs eight surfaces filled, one more loop bound than the other zones.
                zones[nzonesperfloor - 1].surfaces[j].nvertices = 4;
                for (int i = 0; i < 4; i++)
                    for (int p = 0; p < 3; p++)
                        zones[nzonesperfloor - 1].surfaces[j].vertex[i, p] = v[(endvertices[j, i]) - 1, p];
            }
        }
        /// <summary>
        /// Fills layout 1's 28 plenum surfaces from generalvertices; here z is the plenum base and
        /// h its depth. Table rows follow the surface indices set in setupnomenclature, so
        /// plenumflag1 and that call must come first.
        /// </summary>
        public void setupplenumvertices(double a, double b, double c, double h, double z, double E1, double E2, double O1) //all for first floor
        {
            double[,] v = new double[32, 3];
            v = generalvertices(a, b, c, h, z, E1, E2, O1);

            // Row count is 3 * 8 + 2 * 2 = 28: walls, ten ceilings and ten floors.
            int[,] plenumvertices = new int[(3 * nperimeterzones + 2 * ncorezones), 4];
            //outside walls
            plenumvertices[0, 0] = 17; plenumvertices[0, 1] = 1; plenumvertices[0, 2] = 2; plenumvertices[0, 3] = 18;
            // Outer wall k joins base points k + 1 and k + 2 (wrapping 8 back to 1) with their
            // raised copies. This is the same point list as zone k's exterior wall, slot 3.
            plenumvertices[1, 0] = 18; plenumvertices[1, 1] = 2; plenumvertices[1, 2] = 3; plenumvertices[1, 3] = 19;
            plenumvertices[2, 0] = 19; plenumvertices[2, 1] = 3; plenumvertices[2, 2] = 4; plenumvertices[2, 3] = 20;
            plenumvertices[3, 0] = 20; plenumvertices[3, 1] = 4; plenumvertices[3, 2] = 5; plenumvertices[3, 3] = 21;
            plenumvertices[4, 0] = 21; plenumvertices[4, 1] = 5; plenumvertices[4, 2] = 6; plenumvertices[4, 3] = 22;
            plenumvertices[5, 0] = 22; plenumvertices[5, 1] = 6; plenumvertices[5, 2] = 7; plenumvertices[5, 3] = 23;
            plenumvertices[6, 0] = 23; plenumvertices[6, 1] = 7; plenumvertices[6, 2] = 8; plenumvertices[6, 3] = 24;
            plenumvertices[7, 0] = 24; plenumvertices[7, 1] = 8; plenumvertices[7, 2] = 1; plenumvertices[7, 3] = 17;

            //ceilings
            plenumvertices[8, 0] = 25; plenumvertices[8, 1] = 17; plenumvertices[8, 2] = 18; plenumvertices[8, 3] = 26;
            // Ceiling rows use raised points 17–32 only. Rows 8–16 repeat the point lists of the
            // ceilings of zones 0–8.
            plenumvertices[9, 0] = 27; plenumvertices[9, 1] = 26; plenumvertices[9, 2] = 18; plenumvertices[9, 3] = 19;
            plenumvertices[10, 0] = 27; plenumvertices[10, 1] = 19; plenumvertices[10, 2] = 20; plenumvertices[10, 3] = 28;
            plenumvertices[11, 0] = 29; plenumvertices[11, 1] = 28; plenumvertices[11, 2] = 20; plenumvertices[11, 3] = 21;
            plenumvertices[12, 0] = 22; plenumvertices[12, 1] = 30; plenumvertices[12, 2] = 29; plenumvertices[12, 3] = 21;
            plenumvertices[13, 0] = 22; plenumvertices[13, 1] = 23; plenumvertices[13, 2] = 31; plenumvertices[13, 3] = 30;
            plenumvertices[14, 0] = 31; plenumvertices[14, 1] = 23; plenumvertices[14, 2] = 24; plenumvertices[14, 3] = 32;
            plenumvertices[15, 0] = 24; plenumvertices[15, 1] = 17; plenumvertices[15, 2] = 25; plenumvertices[15, 3] = 32;
            plenumvertices[16, 0] = 32; plenumvertices[16, 1] = 25; plenumvertices[16, 2] = 26; plenumvertices[16, 3] = 27;
            plenumvertices[17, 0] = 30; plenumvertices[17, 1] = 31; plenumvertices[17, 2] = 28; plenumvertices[17, 3] = 29;

            //floors
            plenumvertices[18, 0] = 10; plenumvertices[18, 1] = 2; plenumvertices[18, 2] = 1; plenumvertices[18, 3] = 9;
            plenumvertices[19, 0] = 3; plenumvertices[19, 1] = 2; plenumvertices[19, 2] = 10; plenumvertices[19, 3] = 11;
            plenumvertices[20, 0] = 28; plenumvertices[20, 1] = 20; plenumvertices[20, 2] = 19; plenumvertices[20, 3] = 27;
            plenumvertices[21, 0] = 21; plenumvertices[21, 1] = 20; plenumvertices[21, 2] = 28; plenumvertices[21, 3] = 29;
            plenumvertices[22, 0] = 5; plenumvertices[22, 1] = 13; plenumvertices[22, 2] = 14; plenumvertices[22, 3] = 6;
            plenumvertices[23, 0] = 14; plenumvertices[23, 1] = 15; plenumvertices[23, 2] = 7; plenumvertices[23, 3] = 6;
            plenumvertices[24, 0] = 16; plenumvertices[24, 1] = 8; plenumvertices[24, 2] = 7; plenumvertices[24, 3] = 15;
            plenumvertices[25, 0] = 16; plenumvertices[25, 1] = 9; plenumvertices[25, 2] = 1; plenumvertices[25, 3] = 8;
            plenumvertices[26, 0] = 11; plenumvertices[26, 1] = 10; plenumvertices[26, 2] = 9; plenumvertices[26, 3] = 16;
            plenumvertices[27, 0] = 13; plenumvertices[27, 1] = 12; plenumvertices[27, 2] = 15; plenumvertices[27, 3] = 14;

            // based on above sets the vertices and its all done
            for (int k = 0; k < 3 * nperimeterzones + 2 * ncorezones; k++)
            {
                // Every plenum surface in this layout is a four-point quad.
                plenum.surfaces[k].nvertices = 4;
                for (int i = 0; i < 4; i++)
                    for (int p = 0; p < 3; p++)
                        plenum.surfaces[k].vertex[i, p] = v[plenumvertices[k, i] - 1, p];
            }
        }
        /// <summary>
        /// Fills plenum layout 2: walls 0–7 and floors 9–18 as quads from plenumvertices, and the
        /// roof at index 8 as one eight-point polygon from plenumvertices2. Row 8 of plenumvertices
        /// is never filled, and reading its zeros would index v[−1], so the loop skips k ==
        /// nperimeterzones.
        /// </summary>
        public void setupplenumvertices2(double a, double b, double c, double h, double z, double E1, double E2, double O1) //all for first floor
        {
            double[,] v = new double[32, 3];
            v = generalvertices(a, b, c, h, z, E1, E2, O1);

            int[,] plenumvertices = new int[(2 * nperimeterzones + 1 + ncorezones), 4];
            int[] plenumvertices2 = new int[8];
           
            //outside walls
            plenumvertices[0, 0] = 17; plenumvertices[0, 1] = 1; plenumvertices[0, 2] = 2; plenumvertices[0, 3] = 18;
            plenumvertices[1, 0] = 18; plenumvertices[1, 1] = 2; plenumvertices[1, 2] = 3; plenumvertices[1, 3] = 19;
            plenumvertices[2, 0] = 19; plenumvertices[2, 1] = 3; plenumvertices[2, 2] = 4; plenumvertices[2, 3] = 20;
            plenumvertices[3, 0] = 20; plenumvertices[3, 1] = 4; plenumvertices[3, 2] = 5; plenumvertices[3, 3] = 21;
            plenumvertices[4, 0] = 21; plenumvertices[4, 1] = 5; plenumvertices[4, 2] = 6; plenumvertices[4, 3] = 22;
            plenumvertices[5, 0] = 22; plenumvertices[5, 1] = 6; plenumvertices[5, 2] = 7; plenumvertices[5, 3] = 23;
            plenumvertices[6, 0] = 23; plenumvertices[6, 1] = 7; plenumvertices[6, 2] = 8; plenumvertices[6, 3] = 24;
            plenumvertices[7, 0] = 24; plenumvertices[7, 1] = 8; plenumvertices[7, 2] = 1; plenumvertices[7, 3] = 17;
            
            //ceilings
            plenumvertices2[0] = 22;
            // The roof walks the raised outer ring from zero-based 21 through 23, then 16 through
            // 20. This covers the whole T outline at z + h.
            plenumvertices2[1] = 23;
            plenumvertices2[2] = 24;
            plenumvertices2[3] = 17;
            plenumvertices2[4] = 18;
            plenumvertices2[5] = 19;
            plenumvertices2[6] = 20;
            plenumvertices2[7] = 21;

            //floors
            plenumvertices[9, 0] = 10; plenumvertices[9, 1] = 2; plenumvertices[9, 2] = 1; plenumvertices[9, 3] = 9;
            plenumvertices[10, 0] = 3; plenumvertices[10, 1] = 2; plenumvertices[10, 2] = 10; plenumvertices[10, 3] = 11;
            plenumvertices[11, 0] = 28; plenumvertices[11, 1] = 20; plenumvertices[11, 2] = 19; plenumvertices[11, 3] = 27;
            plenumvertices[12, 0] = 21; plenumvertices[12, 1] = 20; plenumvertices[12, 2] = 28; plenumvertices[12, 3] = 29;
            plenumvertices[13, 0] = 5; plenumvertices[13, 1] = 13; plenumvertices[13, 2] = 14; plenumvertices[13, 3] = 6;
            plenumvertices[14, 0] = 14; plenumvertices[14, 1] = 15; plenumvertices[14, 2] = 7; plenumvertices[14, 3] = 6;
            plenumvertices[15, 0] = 16; plenumvertices[15, 1] = 8; plenumvertices[15, 2] = 7; plenumvertices[15, 3] = 15;
            plenumvertices[16, 0] = 16; plenumvertices[16, 1] = 9; plenumvertices[16, 2] = 1; plenumvertices[16, 3] = 8;
            plenumvertices[17, 0] = 11; plenumvertices[17, 1] = 10; plenumvertices[17, 2] = 9; plenumvertices[17, 3] = 16;
            plenumvertices[18, 0] = 13; plenumvertices[18, 1] = 12; plenumvertices[18, 2] = 15; plenumvertices[18, 3] = 14;
            
            // based on above sets the vertices and its all done
            for (int k = 0; k < 2*nperimeterzones + 1 + ncorezones; k++)
            {
                if (k == nperimeterzones) continue;
                plenum.surfaces[k].nvertices = 4;
                for (int i = 0; i < 4; i++)
                    for (int p = 0; p < 3; p++)
                        plenum.surfaces[k].vertex[i, p] = v[plenumvertices[k, i] - 1, p];
            }
            // Written after the loop, so surface 8 gets eight vertices while every other plenum
            // surface gets four.
            plenum.surfaces[8].nvertices = 8;
            for (int i = 0; i < 8; i++)
                for (int p = 0; p < 3; p++)
                    plenum.surfaces[8].vertex[i, p] = v[plenumvertices2[i] - 1, p];
 
        }
        /// <summary>
        /// Fills the basement's 19 surfaces: walls 0–7 and ceiling pieces 8–17 as quads, and floor
        /// 18 as one eight-point polygon of the base outline. Ceilings use the raised ring, so z is
        /// the basement floor and h its height.
        /// </summary>
        public void setupbasementvertices(double a, double b, double c, double h, double z, double E1, double E2, double O1) //all for first floor
        {
            double[,] v = new double[32, 3];
            v = generalvertices(a, b, c, h, z, E1, E2, O1);

            int[,] basementvertices = new int[(2 * nperimeterzones + 1 + ncorezones), 4];
            int[] basementvertices2 = new int[8];
            //outside walls
            basementvertices[0, 0] = 17; basementvertices[0, 1] = 1; basementvertices[0, 2] = 2; basementvertices[0, 3] = 18;
            basementvertices[1, 0] = 18; basementvertices[1, 1] = 2; basementvertices[1, 2] = 3; basementvertices[1, 3] = 19;
            basementvertices[2, 0] = 19; basementvertices[2, 1] = 3; basementvertices[2, 2] = 4; basementvertices[2, 3] = 20;
            basementvertices[3, 0] = 20; basementvertices[3, 1] = 4; basementvertices[3, 2] = 5; basementvertices[3, 3] = 21;
            basementvertices[4, 0] = 21; basementvertices[4, 1] = 5; basementvertices[4, 2] = 6; basementvertices[4, 3] = 22;
            basementvertices[5, 0] = 22; basementvertices[5, 1] = 6; basementvertices[5, 2] = 7; basementvertices[5, 3] = 23;
            basementvertices[6, 0] = 23; basementvertices[6, 1] = 7; basementvertices[6, 2] = 8; basementvertices[6, 3] = 24;
            basementvertices[7, 0] = 24; basementvertices[7, 1] = 8; basementvertices[7, 2] = 1; basementvertices[7, 3] = 17;

            //ceilings
            basementvertices[8, 0] = 25; basementvertices[8, 1] = 17; basementvertices[8, 2] = 18; basementvertices[8, 3] = 26;
            basementvertices[9, 0] = 27; basementvertices[9, 1] = 26; basementvertices[9, 2] = 18; basementvertices[9, 3] = 19;
            basementvertices[10, 0] = 27; basementvertices[10, 1] = 19; basementvertices[10, 2] = 20; basementvertices[10, 3] = 28;
            basementvertices[11, 0] = 29; basementvertices[11, 1] = 28; basementvertices[11, 2] = 20; basementvertices[11, 3] = 21;
            basementvertices[12, 0] = 22; basementvertices[12, 1] = 30; basementvertices[12, 2] = 29; basementvertices[12, 3] = 21;
            basementvertices[13, 0] = 22; basementvertices[13, 1] = 23; basementvertices[13, 2] = 31; basementvertices[13, 3] = 30;
            basementvertices[14, 0] = 31; basementvertices[14, 1] = 23; basementvertices[14, 2] = 24; basementvertices[14, 3] = 32;
            basementvertices[15, 0] = 24; basementvertices[15, 1] = 17; basementvertices[15, 2] = 25; basementvertices[15, 3] = 32;
            basementvertices[16, 0] = 32; basementvertices[16, 1] = 25; basementvertices[16, 2] = 26; basementvertices[16, 3] = 27;
            basementvertices[17, 0] = 30; basementvertices[17, 1] = 31; basementvertices[17, 2] = 28; basementvertices[17, 3] = 29;

            //floor                  
            basementvertices2[0] = 5;
            // The floor runs the base outer ring from zero-based v4 down through v0 and then v7 to
            // v5, the opposite direction to the plenum roof's ring.
            basementvertices2[1] = 4;
            basementvertices2[2] = 3;
            basementvertices2[3] = 2;
            basementvertices2[4] = 1;
            basementvertices2[5] = 8;
            basementvertices2[6] = 7;
            basementvertices2[7] = 6;

            // based on above sets the vertices and its all done
            for (int k = 0; k < 2 * nperimeterzones + ncorezones; k++)
            {
                // The loop stops before 18. Row 18 of basementvertices is never read, because the
                // floor is set separately below.
                bsmt.surfaces[k].nvertices = 4;
                for (int i = 0; i < 4; i++)
                    for (int p = 0; p < 3; p++)
                        bsmt.surfaces[k].vertex[i, p] = v[basementvertices[k, i] - 1, p];
            }
            bsmt.surfaces[2 * nperimeterzones + ncorezones].nvertices = 8;
            for (int i = 0; i < 8; i++)
                for (int p = 0; p < 3; p++)
                    bsmt.surfaces[2 * nperimeterzones + ncorezones].vertex[i, p] = v[basementvertices2[i] - 1, p];
        }
        /// <summary>
        /// Adds n[k] evenly spaced windows to the exterior wall (slot 3) of each perimeter zone k,
        /// using wheight[k] and wwidth[k]. floorheight is the base elevation and h the wall height
        /// used for vertical centring. The arrays need at least 8 entries, and setupnomenclature
        /// must have run so that wall names exist.
        /// </summary>
        public void setupwindows(int[] n, double[] wheight, double[] wwidth, double floorheight, double a, double b, double h, double E1, double E2, double O1)
        {
            // Keeps copies of the inputs in the public window fields for later reads.
            for (int i = 0; i < nperimeterzones; i++)
            {
                windown[i] = n[i];
                windowwidth[i] = wwidth[i];
                windowheight[i] = wheight[i];
            }
            
            // front windows
            for (int j = 0; j < n[0]; j++)
            {
                // Zone 0's windows lie on y = 0 between x = O1 and O1 + E1, the wall from v0 to
                // v1. When n[0] is 0 the loop body never runs, and no spacing is computed.
                zones[0].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                // The name is the wall name plus "_Window " and the 0-based j, for example
                // "L1_Perimeter 1_Exterior_Window 0".
                fwindow.Append(zones[0].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                // nwindows is incremented rather than assigned, so it counts on from the value
                // already on the wall, while windows[j] slots are written from 0.
                zones[0].surfaces[3].nwindows++;
                zones[0].surfaces[3].windows[j].name = fwindow.ToString();
                zones[0].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[0].surfaces[3].windows[j].buildingsurfacename = zones[0].surfaces[3].surfacename;
                zones[0].surfaces[3].windows[j].viewfactor = -999;
                zones[0].surfaces[3].windows[j].viewfactorauto = "autocalculate"; zones[0].surfaces[3].windows[j].multiplier = 1;
                zones[0].surfaces[3].windows[j].nvertices = 4;
                // Splits the wall length left after all windows into n + 1 equal gaps. Example: E1
                // = 10, n[0] = 2, width 3 gives (10 − 6) / 3 ≈ 1.333, so windows span O1 +
                // 1.333..O1 + 4.333 and O1 + 5.667..O1 + 8.667, leaving 1.333 at the end. If the
                // windows are wider than the wall, the gap goes negative.
                double fspacing = (E1 - n[0] * wwidth[0]) / (n[0] + 1);
                // Centres the window vertically. With h = 3 and height 1.5, the sill sits 0.75
                // above floorheight and the head at 2.25.
                double fheightoffset = (h - wheight[0]) / 2;
                // Corners go top-left, bottom-left, bottom-right, top-right along the wall's
                // direction; the other seven zones use the same order.
                zones[0].surfaces[3].windows[j].vertex[0, 0] = O1+(j + 1) * fspacing + j * wwidth[0];
                zones[0].surfaces[3].windows[j].vertex[0, 1] = 0; zones[0].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[0];
                zones[0].surfaces[3].windows[j].vertex[1, 0] = O1+(j + 1) * fspacing + j * wwidth[0]; zones[0].surfaces[3].windows[j].vertex[1, 1] = 0;
                zones[0].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[0].surfaces[3].windows[j].vertex[2, 0] = O1+(j + 1) * fspacing + (j + 1) * wwidth[0]; zones[0].surfaces[3].windows[j].vertex[2, 1] = 0;
                zones[0].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[0].surfaces[3].windows[j].vertex[3, 0] = O1+(j + 1) * fspacing + (j + 1) * wwidth[0]; zones[0].surfaces[3].windows[j].vertex[3, 1] = 0;
                zones[0].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[0];
            }
            // left windows
            for (int j = 0; j < n[1]; j++)
            {
                zones[1].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[1].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[1].surfaces[3].nwindows++;
                zones[1].surfaces[3].windows[j].name = fwindow.ToString();
                zones[1].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[1].surfaces[3].windows[j].buildingsurfacename = zones[1].surfaces[3].surfacename;
                zones[1].surfaces[3].windows[j].viewfactor = -999; zones[1].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[1].surfaces[3].windows[j].multiplier = 1;
                zones[1].surfaces[3].windows[j].nvertices = 4;
                // Zone 1's wall lies on x = O1 + E1 from y = 0 to b − E2, so its length is b − E2,
                // and windows are placed with increasing y.
                double fspacing = (b - E2 - n[1] * wwidth[1]) / (n[1] + 1);
                double fheightoffset = (h - wheight[1]) / 2;
                zones[1].surfaces[3].windows[j].vertex[0, 0] = O1+E1; zones[1].surfaces[3].windows[j].vertex[0, 1] = (j + 1) * fspacing + j * wwidth[1];
                zones[1].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[1];
                zones[1].surfaces[3].windows[j].vertex[1, 0] = O1+E1; zones[1].surfaces[3].windows[j].vertex[1, 1] = (j + 1) * fspacing + j * wwidth[1];
                zones[1].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[1].surfaces[3].windows[j].vertex[2, 0] = O1+E1; zones[1].surfaces[3].windows[j].vertex[2, 1] = (j + 1) * fspacing + (j + 1) * wwidth[1];
                zones[1].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[1].surfaces[3].windows[j].vertex[3, 0] = O1+E1; zones[1].surfaces[3].windows[j].vertex[3, 1] = (j + 1) * fspacing + (j + 1) * wwidth[1];
                zones[1].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[1];
            }
            // upper windows
            for (int j = 0; j < n[2]; j++)
            {
                zones[2].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[2].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[2].surfaces[3].nwindows++;
                zones[2].surfaces[3].windows[j].name = fwindow.ToString();
                zones[2].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[2].surfaces[3].windows[j].buildingsurfacename = zones[2].surfaces[3].surfacename;
                zones[2].surfaces[3].windows[j].viewfactor = -999; zones[2].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[2].surfaces[3].windows[j].multiplier = 1;
                zones[2].surfaces[3].windows[j].nvertices = 4;
                // Zone 2's wall runs along y = b − E2 from x = O1 + E1 to a, a length of a − E1 −
                // O1, and positions are counted from O1 + E1.
                double fspacing = (a - E1 - O1 - n[2] * wwidth[2]) / (n[2] + 1);
                double fheightoffset = (h - wheight[2]) / 2;
                zones[2].surfaces[3].windows[j].vertex[0, 0] = E1+O1 + ((j + 1) * fspacing + j * wwidth[2]); zones[2].surfaces[3].windows[j].vertex[0, 1] = b - E2;
                zones[2].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[2];
                zones[2].surfaces[3].windows[j].vertex[1, 0] = E1+O1 + ((j + 1) * fspacing + j * wwidth[2]); zones[2].surfaces[3].windows[j].vertex[1, 1] = b - E2;
                zones[2].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[2].surfaces[3].windows[j].vertex[2, 0] = E1+O1 + ((j + 1) * fspacing + (j + 1) * wwidth[2]); zones[2].surfaces[3].windows[j].vertex[2, 1] = b - E2;
                zones[2].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[2].surfaces[3].windows[j].vertex[3, 0] = E1+O1 + ((j + 1) * fspacing + (j + 1) * wwidth[2]); zones[2].surfaces[3].windows[j].vertex[3, 1] = b - E2;
                zones[2].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[2];
            }
            // right windows
            for (int j = 0; j < n[3]; j++)
            {
                zones[3].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[3].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[3].surfaces[3].nwindows++;
                zones[3].surfaces[3].windows[j].name = fwindow.ToString();
                zones[3].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[3].surfaces[3].windows[j].buildingsurfacename = zones[3].surfaces[3].surfacename;
                zones[3].surfaces[3].windows[j].viewfactor = -999; zones[3].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[3].surfaces[3].windows[j].multiplier = 1;
                zones[3].surfaces[3].windows[j].nvertices = 4;
                // Zone 3's wall is x = a from y = b − E2 up to b, so its length is E2.
                double fspacing = (E2 - n[3] * wwidth[3]) / (n[3] + 1);
                double fheightoffset = (h - wheight[3]) / 2;
                zones[3].surfaces[3].windows[j].vertex[0, 0] = a; zones[3].surfaces[3].windows[j].vertex[0, 1] = b - E2 + (j + 1) * fspacing + j * wwidth[3];
                zones[3].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[3];
                zones[3].surfaces[3].windows[j].vertex[1, 0] = a; zones[3].surfaces[3].windows[j].vertex[1, 1] = b - E2 + (j + 1) * fspacing + j * wwidth[3];
                zones[3].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[3].surfaces[3].windows[j].vertex[2, 0] = a; zones[3].surfaces[3].windows[j].vertex[2, 1] = b - E2 + (j + 1) * fspacing + (j + 1) * wwidth[3];
                zones[3].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[3].surfaces[3].windows[j].vertex[3, 0] = a; zones[3].surfaces[3].windows[j].vertex[3, 1] = b - E2 + (j + 1) * fspacing + (j + 1) * wwidth[3];
                zones[3].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[3];
            }
            // main back windows
            for (int j = 0; j < n[4]; j++)
            {
                zones[4].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[4].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[4].surfaces[3].nwindows++;
                zones[4].surfaces[3].windows[j].name = fwindow.ToString();
                zones[4].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[4].surfaces[3].windows[j].buildingsurfacename = zones[4].surfaces[3].surfacename;
                zones[4].surfaces[3].windows[j].viewfactor = -999; zones[4].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[4].surfaces[3].windows[j].multiplier = 1;
                zones[4].surfaces[3].windows[j].nvertices = 4;
                // Zone 4's wall is the full back edge y = b, length a. Positions are subtracted
                // from a, so windows are placed from x = a toward 0, the direction of v4 to v5.
                double fspacing = (a - n[4] * wwidth[4]) / (n[4] + 1);
                double fheightoffset = (h - wheight[4]) / 2;
                zones[4].surfaces[3].windows[j].vertex[0, 0] = a - ((j + 1) * fspacing + j * wwidth[4]); zones[4].surfaces[3].windows[j].vertex[0, 1] = b;
                zones[4].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[4];
                zones[4].surfaces[3].windows[j].vertex[1, 0] = a - ((j + 1) * fspacing + j * wwidth[4]); zones[4].surfaces[3].windows[j].vertex[1, 1] = b;
                zones[4].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[4].surfaces[3].windows[j].vertex[2, 0] = a - ((j + 1) * fspacing + (j + 1) * wwidth[4]); zones[4].surfaces[3].windows[j].vertex[2, 1] = b;
                zones[4].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[4].surfaces[3].windows[j].vertex[3, 0] = a - ((j + 1) * fspacing + (j + 1) * wwidth[4]); zones[4].surfaces[3].windows[j].vertex[3, 1] = b;
                zones[4].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[4];
            }
            // extension back windows
            for (int j = 0; j < n[5]; j++)
            {
                zones[5].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[5].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[5].surfaces[3].nwindows++;
                zones[5].surfaces[3].windows[j].name = fwindow.ToString();
                zones[5].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[5].surfaces[3].windows[j].buildingsurfacename = zones[5].surfaces[3].surfacename;
                zones[5].surfaces[3].windows[j].viewfactor = -999; zones[5].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[5].surfaces[3].windows[j].multiplier = 1;
                zones[5].surfaces[3].windows[j].nvertices = 4;
                // Zone 5's wall is x = 0, running from y = b down to b − E2, so y decreases with
                // j.
                double fspacing = (E2 - n[5] * wwidth[5]) / (n[5] + 1);
                double fheightoffset = (h - wheight[5]) / 2;
                zones[5].surfaces[3].windows[j].vertex[0, 0] = 0; zones[5].surfaces[3].windows[j].vertex[0, 1] = b - ((j + 1) * fspacing + j * wwidth[5]);
                zones[5].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[5];
                zones[5].surfaces[3].windows[j].vertex[1, 0] = 0; zones[5].surfaces[3].windows[j].vertex[1, 1] = b - ((j + 1) * fspacing + j * wwidth[5]);
                zones[5].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[5].surfaces[3].windows[j].vertex[2, 0] = 0; zones[5].surfaces[3].windows[j].vertex[2, 1] = b - ((j + 1) * fspacing + (j + 1) * wwidth[5]);
                zones[5].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[5].surfaces[3].windows[j].vertex[3, 0] = 0; zones[5].surfaces[3].windows[j].vertex[3, 1] = b - ((j + 1) * fspacing + (j + 1) * wwidth[5]);
                zones[5].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[5];
            }
            //underneath upper left window
            for (int j = 0; j < n[6]; j++)
            {
                zones[6].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[6].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[6].surfaces[3].nwindows++;
                zones[6].surfaces[3].windows[j].name = fwindow.ToString();
                zones[6].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[6].surfaces[3].windows[j].buildingsurfacename = zones[6].surfaces[3].surfacename;
                zones[6].surfaces[3].windows[j].viewfactor = -999; zones[6].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[6].surfaces[3].windows[j].multiplier = 1;
                zones[6].surfaces[3].windows[j].nvertices = 4;
                // Zone 6's wall is y = b − E2 from x = 0 to O1, the edge from v6 to v7, so its
                // length is O1.
                double fspacing = (O1 - n[6] * wwidth[6]) / (n[6] + 1);
                double fheightoffset = (h - wheight[6]) / 2;
                zones[6].surfaces[3].windows[j].vertex[0, 0] = (j + 1) * fspacing + j * wwidth[6]; zones[6].surfaces[3].windows[j].vertex[0, 1] =  b - E2;
                zones[6].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[6];
                zones[6].surfaces[3].windows[j].vertex[1, 0] = (j + 1) * fspacing + j * wwidth[6]; zones[6].surfaces[3].windows[j].vertex[1, 1] = b - E2;
                zones[6].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[6].surfaces[3].windows[j].vertex[2, 0] = (j + 1) * fspacing + (j + 1) * wwidth[6]; zones[6].surfaces[3].windows[j].vertex[2, 1] = b - E2;
                zones[6].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[6].surfaces[3].windows[j].vertex[3, 0] = (j + 1) * fspacing + (j + 1) * wwidth[6]; zones[6].surfaces[3].windows[j].vertex[3, 1] = b - E2;
                zones[6].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[6];
            }
            //bottom left window
            for (int j = 0; j < n[7]; j++)
            {
                zones[7].surfaces[3].windows[j] = new EPfenestrationsurface();
                StringBuilder fwindow = new StringBuilder();
                fwindow.Append(zones[7].surfaces[3].surfacename); fwindow.Append("_Window "); fwindow.Append(j);
                zones[7].surfaces[3].nwindows++;
                zones[7].surfaces[3].windows[j].name = fwindow.ToString();
                zones[7].surfaces[3].windows[j].surfacetype = SurfaceType.Window;
                zones[7].surfaces[3].windows[j].buildingsurfacename = zones[7].surfaces[3].surfacename;
                zones[7].surfaces[3].windows[j].viewfactor = -999; zones[7].surfaces[3].windows[j].viewfactorauto = "autocalculate";
                zones[7].surfaces[3].windows[j].multiplier = 1;
                zones[7].surfaces[3].windows[j].nvertices = 4;
                // Zone 7's wall is x = O1 from y = b − E2 down to 0, the edge from v7 to v0, so y
                // is counted down from b − E2.
                double fspacing = (b - E2 - n[7] * wwidth[7]) / (n[7] + 1);
                double fheightoffset = (h - wheight[7]) / 2;
                zones[7].surfaces[3].windows[j].vertex[0, 0] = O1; zones[7].surfaces[3].windows[j].vertex[0, 1] = b - E2 - ((j + 1) * fspacing + j * wwidth[7]);
                zones[7].surfaces[3].windows[j].vertex[0, 2] = floorheight + fheightoffset + wheight[7];
                zones[7].surfaces[3].windows[j].vertex[1, 0] = O1; zones[7].surfaces[3].windows[j].vertex[1, 1] = b - E2 - ((j + 1) * fspacing + j * wwidth[7]);
                zones[7].surfaces[3].windows[j].vertex[1, 2] = floorheight + fheightoffset;
                zones[7].surfaces[3].windows[j].vertex[2, 0] = O1; zones[7].surfaces[3].windows[j].vertex[2, 1] = b - E2 - ((j + 1) * fspacing + (j + 1) * wwidth[7]);
                zones[7].surfaces[3].windows[j].vertex[2, 2] = floorheight + fheightoffset;
                zones[7].surfaces[3].windows[j].vertex[3, 0] = O1; zones[7].surfaces[3].windows[j].vertex[3, 1] = b - E2 - ((j + 1) * fspacing + (j + 1) * wwidth[7]);
                zones[7].surfaces[3].windows[j].vertex[3, 2] = floorheight + fheightoffset + wheight[7];
            }
        }
    }
}
