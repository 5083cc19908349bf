/*
 * Defines plain data holders for storey sizes, material and construction catalogues, construction
 * names and shading controls. It also defines RectangleSingleZone, which turns a length, width and
 * height into one EnergyPlus zone box. RectangleSingleZone is meant to be driven in order. First
 * come defaultparameters or direct field setting, then setparameters, which rebuilds the six
 * surfaces, spaces windows on the four walls and lays a window grid on the roof. Next,
 * setupconstructions and setupshadings attach names and shading to the windows already made.
 * Finally, writeoutrsz streams the zone, its surfaces, windows, shading controls and any forced
 * convection coefficients to a StreamWriter.
 */
using System;
using System.Text;
using System.IO;

namespace EnergyPlusLibrary
{
	public class zonebasicgeometry
	{
		public int zonetype;
		public int nstoreys;
		public bool plenum;
		public bool basement;
	}

	
	/// <summary>
	/// Holds floor parameters for up to three storeys in fp, filled by initializefloorparms, while
	/// fzb carries the storey count.
	/// </summary>
	public class fivezonerectbuilding
	{
		private floorparms[] fp = new floorparms[3];
		private fivezonebuilding fzb = new fivezonebuilding();

		/// <summary>
		/// Creates floorparms only for storeys that exist: nstories of 1 or less gives fp[0] alone,
		/// 2 adds fp[1], and 3 or more fills all three because fp has three slots. The first storey
		/// is 100 by 100 and is the only one given pheight and bheight; upper storeys are 50 by 30.
		/// </summary>
		private void initializefloorparms(int nstories)
		{
			fzb.nstories = nstories;
			fp[0] = new floorparms();
			if (fzb.nstories >= 2)
				fp[1] = new floorparms();
			if (fzb.nstories >= 3)
				fp[2] = new floorparms();
			fp[0].length = 100;
			fp[0].width = 100;
			fp[0].height = 4.2672;
			fp[0].ext = 3.6576000000000004;
			fp[0].pheight = 0.9144000000000001;
			fp[0].bheight = 3.6576000000000004;
			for (int i=0;i<4;i++)
			{
				fp[0].windowheight[i] = 1.0;
				fp[0].windowwidth[i] = 0.5;
			}
			// Entries 0 and 1 scale with length and 2 and 3 with width, rounded by
			// Convert.ToInt32. So 100 gives 10, 50 gives 5 and 30 gives 3, while a half value such
			// as 2.5 rounds to the even 2.
			fp[0].windown[0] = Convert.ToInt32(fp[0].length / 10.0);
			fp[0].windown[1] = Convert.ToInt32(fp[0].length / 10.0);
			fp[0].windown[2] = Convert.ToInt32(fp[0].width / 10.0);
			fp[0].windown[3] = Convert.ToInt32(fp[0].width / 10.0);
			if (fzb.nstories >= 2)
			{
				fp[1].length = 50;
				fp[1].width = 30;
				fp[1].height = 4.2672;
				fp[1].ext = 3.6576000000000004;
				for (int i=0;i<4;i++)
				{
					fp[1].windowheight[i] = 1.0;
					fp[1].windowwidth[i] = 0.5;
				}
				fp[1].windown[0] = Convert.ToInt32(fp[1].length / 10.0);
				fp[1].windown[1] = Convert.ToInt32(fp[1].length / 10.0);
				fp[1].windown[2] = Convert.ToInt32(fp[1].width / 10.0);
				fp[1].windown[3] = Convert.ToInt32(fp[1].width / 10.0);
			}
			if (fzb.nstories >= 3)
			{
				fp[2].length = 50;
				fp[2].width = 30;
				fp[2].height = 4.2672;
				fp[2].ext = 3.6576000000000004;
				for (int i=0;i<4;i++)
				{
					fp[2].windowheight[i] = 1.0;
					fp[2].windowwidth[i] = 0.5;
				}
				fp[2].windown[0] = Convert.ToInt32(fp[2].length / 10.0);
				fp[2].windown[1] = Convert.ToInt32(fp[2].length / 10.0);
				fp[2].windown[2] = Convert.ToInt32(fp[2].width / 10.0);
				fp[2].windown[3] = Convert.ToInt32(fp[2].width / 10.0);
			}
		}
	}
	/// <summary>
	/// Geometry of one storey. The three four-entry arrays hold a window count, height and width
	/// per wall, with entries 0 and 1 tied to length and 2 and 3 to width.
	/// </summary>
	public class floorparms
	{
		public double length;
		public double width;
		public double height;
		public double ext;
		public double pheight;
		public double bheight;
		public int[] windown = new int[4];
		public double[] windowheight = new double[4];
		public double[] windowwidth = new double[4];
	}

	/// <summary>
	/// Fixed-capacity catalogues whose slots all start null; more items than an array's length
	/// cannot be stored without replacing the array.
	/// </summary>
	public class AllMaterials
	{
		public EPConstruction[] Constructions = new EPConstruction[60];
		public EPMaterial[] Materials = new EPMaterial[250];
		public EPAirGapMaterial[] GapMaterials = new EPAirGapMaterial[50];
		public EPNoMassMaterial[] NoMassMaterials = new EPNoMassMaterial[100];

	}
    /// <summary>
    /// Window-related catalogues with the same fixed capacities and null-initialised slots as
    /// AllMaterials.
    /// </summary>
    public class GlassMaterials
    {
        public EPConstruction[] windowconstructions = new EPConstruction[250];
        public EPwindowglazing[] windowglass = new EPwindowglazing[100];
        public EPwindowgas[] windowgas = new EPwindowgas[30];
        public EPwindowmaterialshade[] windowshades = new EPwindowmaterialshade[10];
        public EPwindowmaterialblind[] windowblinds = new EPwindowmaterialblind[10];
        public EPwindowmaterialscreen[] windowscreens = new EPwindowmaterialscreen[10];
    }


	/// <summary>
	/// Construction-name arrays of differing lengths: the Floor arrays hold four names, the Bsmt
	/// and Plenum arrays three.
	/// </summary>
	public class fivezoneconstructiontypes
	{
		public string[] Floor1constructions = new string[4];
		public string[] Bsmtconstructions = new string[3];
		public string[] Floor2constructions = new string[4];
		public string[] Floor3constructions = new string[4];
		public string[] Plenum1constructions = new string[3];
		public string[] Plenum2constructions = new string[3];
		public string[] Plenum3constructions = new string[3];
	}
    /// <summary>
    /// Same name sets as fivezoneconstructiontypes, but floors and plenums are rows 0 to 2 of
    /// two-dimensional arrays.
    /// </summary>
    public class abstractconstructiontypes
    {
        public string[] Bsmtconstructions = new string[3];
        public string[,] Floorconstructions = new string[3, 4];
        public string[,] Plenumconstructions = new string[3, 3];
    }
	public class fivezonewindowconstructions
	{
		public string[] Floor1windows = new string[4];
		public string[] Floor2windows = new string[4];
		public string[] Floor3windows = new string[4];
		public string[] topwindows = new string[5];
	}

	/// <summary>
	/// Six window construction names per floor, against four per floor in
	/// fivezonewindowconstructions.
	/// </summary>
	public class lshapewindowconstructions
	{
		public string[] Floor1windows = new string[6];
		public string[] Floor2windows = new string[6];
		public string[] Floor3windows = new string[6];
	}
    /// <summary>
    /// Up to 50 window construction names for each of three floor rows.
    /// </summary>
    public class abstractwindowconstructions
    {
        public string[,] Floorwindows = new string[3, 50];
    }
	/// <summary>
	/// Thirteen slots; RectangleSingleZone.setupshadings reads only indices 0 to 3, one per wall.
	/// </summary>
	public class fivezoneshadingcontrols
	{
		public epwindowpropertyshadingcontrol[] shadingcontrols = new epwindowpropertyshadingcontrol[13];
	}

	public class lshapeshadingcontrols
	{
		public epwindowpropertyshadingcontrol[] shadingcontrols = new epwindowpropertyshadingcontrol[19];
	}
    public class abstractshadingcontrols
    {
        public epwindowpropertyshadingcontrol[] shadingcontrols = new epwindowpropertyshadingcontrol[50];
    }

	/// <summary>
	/// Single box spanning x from 0 to length, y from 0 to width and z from 0 to height. Surfaces 0
	/// to 3 are the walls at y=0, y=width, x=0 and x=length, surface 4 is the roof and surface 5
	/// the floor.
	/// </summary>
	public class RectangleSingleZone
	{
		public double height;
		public double length;
		public double width;
		/// <summary>
		/// Window count per wall, indexed like zone.surfaces 0 to 3; windowheight and windowwidth
		/// give the size of every window on that wall.
		/// </summary>
		public int[] windown = new int[4];
		public double[] windowheight = new double[4];
		public double[] windowwidth = new double[4];
		/// <summary>
		/// ntopwindows is the number of roof window rows along y and mtopwindows the number of
		/// columns along x; toplength and topwidth are each roof window's x and y size.
		/// </summary>
		public int ntopwindows;
		public int mtopwindows;
		public double toplength;
		public double topwidth;
		/// <summary>
		/// Roof grid spacing read by setuptopwindows: index 0 is the x offset of the first column
		/// from x=0 and 1 the x gap between columns. Index 3 is the y offset of the first row down
		/// from y=width and 4 the y gap between rows.
		/// </summary>
		public double[] topwindowparms = new double[6];
		public EPZone zone = new EPZone();
		/// <summary>
		/// Copied into every surface's forced convection entry, so both values must be set before
		/// setupzones runs with forced convection.
		/// </summary>
		public double[] forcedcoefficients = new double[2];
		/// <summary>
		/// Set by setupzones and read by writeoutrsz to decide whether the fc entries are written.
		/// </summary>
		private bool forced;
		private ForceConvectionCoefficients[] fc = new ForceConvectionCoefficients[6];

		/// <summary>
		/// Gives a 100 by 100 box of height 4.2672 with ten 0.5 wide by 1.0 tall windows per wall,
		/// since 100/10 rounds to 10. Both grid counts are zero, so no roof windows are made.
		/// toplength and topwidth take the counts windown[0] and windown[2], 10 each.
		/// </summary>
		public void defaultparameters()
		{
			length = 100;
			width = 100;
			height = 4.2672;
			for (int i = 0; i < 4; i++)
			{
				windowheight[i] = 1.0;
				windowwidth[i] = 0.5;
			}
			windown[0] = Convert.ToInt32(length / 10.0);
			windown[1] = Convert.ToInt32(length / 10.0);
			windown[2] = Convert.ToInt32(width / 10.0);
			windown[3] = Convert.ToInt32(width / 10.0);
			ntopwindows = 0;
			mtopwindows = 0;
			toplength = windown[0];
			topwidth = windown[2];

		}

		/// <summary>
		/// Order matters: setupzones replaces zone with a fresh one, and only then do the window
		/// steps add windows and raise nwindows. Running the window steps again without setupzones
		/// would add to the counts already there.
		/// </summary>
		public void setparameters(bool forceconvection)
		{
			setupzones(forceconvection);
			setupwindows();
			setuptopwindows();
		}
		/// <summary>
		/// Must run after setparameters because it loops over nwindows. inconstructionnames needs
		/// three entries (walls, roof, floor) and inwindownames five: one for each wall's windows
		/// and one for the roof's. Floor windows get no name here.
		/// </summary>
		public void setupconstructions(string[] inconstructionnames, string[] inwindownames)
		{
			for (int i = 0; i < 4; i++)
				zone.surfaces[i].constructionname = inconstructionnames[0];
			zone.surfaces[4].constructionname = inconstructionnames[1];
			zone.surfaces[5].constructionname = inconstructionnames[2];
			for (int i = 0; i < zone.surfaces[0].nwindows; i++)
				zone.surfaces[0].windows[i].constructionname = inwindownames[0];
			for (int i = 0; i < zone.surfaces[1].nwindows; i++)
				zone.surfaces[1].windows[i].constructionname = inwindownames[1];
			for (int i = 0; i < zone.surfaces[2].nwindows; i++)
				zone.surfaces[2].windows[i].constructionname = inwindownames[2];
			for (int i = 0; i < zone.surfaces[3].nwindows; i++)
				zone.surfaces[3].windows[i].constructionname = inwindownames[3];
			for (int i = 0; i < zone.surfaces[4].nwindows; i++)
				zone.surfaces[4].windows[i].constructionname = inwindownames[4];
		}

		/// <summary>
		/// Must run after the windows exist, since each control is named from its window. Wall i
		/// uses control i of fzscin only if that control is present with a nonzero shadingtype.
		/// Each window on that wall then gets its own control named like "Surface 1_Window 0
		/// Shading Control", and the window's shadingcontrol field holds the same name. Roof
		/// windows are outside this loop.
		/// </summary>
		public void setupshadings(fivezoneshadingcontrols fzscin)
		{
			Equateclass ec = new Equateclass();
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < zone.surfaces[i].nwindows; j++)
				{
					if (((fzscin.shadingcontrols[i] != null) && (fzscin.shadingcontrols[i].shadingtype != 0)))
					{
						zone.surfaces[i].shadingcontrols[j] = new epwindowpropertyshadingcontrol();
						zone.surfaces[i].shadingcontrols[j] = ec.equatewindowshadingcontrol(fzscin.shadingcontrols[i]);
						StringBuilder sb = new StringBuilder();
						sb.Append(zone.surfaces[i].windows[j].name);
						sb.Append(" ");
						sb.Append("Shading Control");
						zone.surfaces[i].shadingcontrols[j].name = sb.ToString();
						zone.surfaces[i].windows[j].shadingcontrol = zone.surfaces[i].shadingcontrols[j].name;
					}
				}
			}
		}
		/// <summary>
		/// Discards the previous zone and builds six surfaces named "Surface 1" to "Surface 6":
		/// four outdoor walls, an outdoor roof and a floor against the ground, with vertices taken
		/// from length, width and height.
		/// </summary>
		public void setupzones(bool forcedconvection)
		{
			zone = new EPZone();
			zone.zonename = "Single Zone";
			zone.nsurfaces = 6;
			for (int i = 0; i < 6; i++)
			{
				zone.surfaces[i] = new EPBuildingSurface_Detailed();
                zone.surfaces[i].zonename = zone.zonename;
				if (i < 4)
				{
					zone.surfaces[i].windexposure = WindExposure.Windexposed;
					zone.surfaces[i].sunexposure = SunExposure.Sunexposed;
					zone.surfaces[i].surfacetype = SurfaceType.Wall;
					zone.surfaces[i].outsideboundarycondition = Outside.Outdoors;
					zone.surfaces[i].outsideboundaryconditionobject = "";
					zone.surfaces[i].viewfactor = -999;
				}
				else if (i == 4)
				{
					zone.surfaces[i].windexposure = WindExposure.Windexposed;
					zone.surfaces[i].sunexposure = SunExposure.Sunexposed;
					zone.surfaces[i].surfacetype = SurfaceType.Roof;
					zone.surfaces[i].outsideboundarycondition = Outside.Outdoors;
					zone.surfaces[i].outsideboundaryconditionobject = "";
					zone.surfaces[i].viewfactor = -999;
				}
				else if (i == 5)
				{
					zone.surfaces[i].windexposure = WindExposure.NoWind;
					zone.surfaces[i].sunexposure = SunExposure.NoSun;
					zone.surfaces[i].surfacetype = SurfaceType.Floor;
					zone.surfaces[i].outsideboundarycondition = Outside.Ground;
					zone.surfaces[i].outsideboundaryconditionobject = "";
					zone.surfaces[i].viewfactor = 0;
				}
			}
			zone.surfaces[0].surfacename = "Surface 1";
			zone.surfaces[1].surfacename = "Surface 2";
			zone.surfaces[2].surfacename = "Surface 3";
			zone.surfaces[3].surfacename = "Surface 4";
			zone.surfaces[4].surfacename = "Surface 5";
			zone.surfaces[5].surfacename = "Surface 6";
			zone.ceilingheight = height;
			setupvertices(length, width, height);
			forced = false;
			// With forced convection, each of the six surfaces gets an entry holding the same two
			// coefficients. The floor is also recast as an outdoor, sun- and wind-exposed surface
			// of type Roof, so no surface keeps the ground boundary.
			if (forcedconvection == true)
			{
				forced = true;
				for (int i = 0; i < 6; i++)
				{
					fc[i] = new ForceConvectionCoefficients();
					fc[i].SurfaceName = zone.surfaces[i].surfacename;
					fc[i].values[0] = forcedcoefficients[0];
					fc[i].values[1] = forcedcoefficients[1];
				}
				zone.surfaces[5].windexposure = WindExposure.Windexposed;
				zone.surfaces[5].sunexposure = SunExposure.Sunexposed;
				zone.surfaces[5].surfacetype = SurfaceType.Roof;
				zone.surfaces[5].outsideboundarycondition = Outside.Outdoors;
				zone.surfaces[5].outsideboundaryconditionobject = "";
				zone.surfaces[5].viewfactor = 0;
			}

		}
		/// <summary>
		/// Builds the eight box corners and gives each wall four of them as upper-left, lower-left,
		/// lower-right, upper-right seen from outside. The y=0 wall, for example, runs (0,0,h),
		/// (0,0,0), (l,0,0), (l,0,h). The roof is listed counterclockwise from above and the floor
		/// counterclockwise from below, so every face is counterclockwise viewed from outside the
		/// box.
		/// </summary>
		private void setupvertices(double l, double w, double h)
		{
			double[,] verts = new double[8, 3];
			verts[0, 0] = 0; verts[0, 1] = 0; verts[0, 2] = h;
			verts[1, 0] = 0; verts[1, 1] = 0; verts[1, 2] = 0;
			verts[2, 0] = l; verts[2, 1] = 0; verts[2, 2] = 0;
			verts[3, 0] = l; verts[3, 1] = 0; verts[3, 2] = h;
			verts[4, 0] = l; verts[4, 1] = w; verts[4, 2] = h;
			verts[5, 0] = l; verts[5, 1] = w; verts[5, 2] = 0;
			verts[6, 0] = 0; verts[6, 1] = w; verts[6, 2] = 0;
			verts[7, 0] = 0; verts[7, 1] = w; verts[7, 2] = h;
			for (int i = 0; i < 3; i++)
			{
				zone.surfaces[0].vertex[0, i] = verts[0, i];
				zone.surfaces[0].vertex[1, i] = verts[1, i];
				zone.surfaces[0].vertex[2, i] = verts[2, i];
				zone.surfaces[0].vertex[3, i] = verts[3, i];
				zone.surfaces[1].vertex[0, i] = verts[4, i];
				zone.surfaces[1].vertex[1, i] = verts[5, i];
				zone.surfaces[1].vertex[2, i] = verts[6, i];
				zone.surfaces[1].vertex[3, i] = verts[7, i];
				zone.surfaces[2].vertex[0, i] = verts[7, i];
				zone.surfaces[2].vertex[1, i] = verts[6, i];
				zone.surfaces[2].vertex[2, i] = verts[1, i];
				zone.surfaces[2].vertex[3, i] = verts[0, i];
				zone.surfaces[3].vertex[0, i] = verts[3, i];
				zone.surfaces[3].vertex[1, i] = verts[2, i];
				zone.surfaces[3].vertex[2, i] = verts[5, i];
				zone.surfaces[3].vertex[3, i] = verts[4, i];
				zone.surfaces[4].vertex[0, i] = verts[7, i];
				zone.surfaces[4].vertex[1, i] = verts[0, i];
				zone.surfaces[4].vertex[2, i] = verts[3, i];
				zone.surfaces[4].vertex[3, i] = verts[4, i];
				zone.surfaces[5].vertex[0, i] = verts[5, i];
				zone.surfaces[5].vertex[1, i] = verts[2, i];
				zone.surfaces[5].vertex[2, i] = verts[1, i];
				zone.surfaces[5].vertex[3, i] = verts[6, i];
			}
			for (int i = 0; i < 6; i++)
			{
				zone.surfaces[i].nvertices = 4;
			}
		}
		/// <summary>
		/// Lays an ntopwindows by mtopwindows grid on the roof at z=height, numbering windows row
		/// by row with k. Row i's upper edge is at width - yb - (ye+wid)*i and column j's left edge
		/// at xb + (xe+len)*j. With xb=1, xe=2 and len=3, column 1 runs from x=6 to x=9. The grid
		/// is not clipped to the roof, so these parameters alone decide whether it fits.
		/// </summary>
		public void setuptopwindows()
		{
			int nwin = ntopwindows;
			int mwin = mtopwindows;
			double len = toplength;
			double wid = topwidth;
			double xb = topwindowparms[0];
			double xe = topwindowparms[1];
			double yb = topwindowparms[3];
			double ye = topwindowparms[4];
			int k = 0;
			for (int i = 0; i < nwin; i++)
			{
				for (int j = 0; j < mwin; j++)
				{
					zone.surfaces[4].windows[k] = new EPfenestrationsurface();
					zone.surfaces[4].nwindows++;
					zone.surfaces[4].windows[k].name = zone.surfaces[4].surfacename + "_Window " + k;
					zone.surfaces[4].windows[k].surfacetype = SurfaceType.Window;
					zone.surfaces[4].windows[k].buildingsurfacename = zone.surfaces[4].surfacename;
					zone.surfaces[4].windows[k].viewfactor = -999;
					zone.surfaces[4].windows[k].viewfactorauto = "autocalculate";
					zone.surfaces[4].windows[k].multiplier = 1;
					zone.surfaces[4].windows[k].nvertices = 4;
					// Corners go along the upper edge, down by wid, across by len, then back up,
					// which is counterclockwise seen from above, like the roof itself.
					zone.surfaces[4].windows[k].vertex[0, 0] = xb + (xe + len) * j;
					zone.surfaces[4].windows[k].vertex[0, 1] = width - yb - (ye + wid) * i;
					zone.surfaces[4].windows[k].vertex[0, 2] = height;
					zone.surfaces[4].windows[k].vertex[1, 0] = zone.surfaces[4].windows[k].vertex[0, 0];
					zone.surfaces[4].windows[k].vertex[1, 1] = zone.surfaces[4].windows[k].vertex[0, 1] - wid;
					zone.surfaces[4].windows[k].vertex[1, 2] = height;
					zone.surfaces[4].windows[k].vertex[2, 0] = zone.surfaces[4].windows[k].vertex[0, 0] + len;
					zone.surfaces[4].windows[k].vertex[2, 1] = zone.surfaces[4].windows[k].vertex[1, 1];
					zone.surfaces[4].windows[k].vertex[2, 2] = height;
					zone.surfaces[4].windows[k].vertex[3, 0] = zone.surfaces[4].windows[k].vertex[2, 0];
					zone.surfaces[4].windows[k].vertex[3, 1] = zone.surfaces[4].windows[k].vertex[0, 1];
					zone.surfaces[4].windows[k].vertex[3, 2] = height;
					k++;
				}
			}
		}
		/// <summary>
		/// Places windown[i] windows along each wall with equal gaps, including at both ends, and
		/// centres them vertically. The gap is (wall span - n*windowwidth)/(n+1), where walls 0 and
		/// 1 span length and walls 2 and 3 span width. With the defaults, (100 - 10*0.5)/11 ≈
		/// 8.636, so window 0 spans x from 8.636 to 9.136 and its sill is (4.2672 - 1)/2 = 1.6336
		/// above the floor.
		/// </summary>
		public void setupwindows()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < windown[i]; j++)
				{
					zone.surfaces[i].windows[j] = new EPfenestrationsurface();
					StringBuilder sb = new StringBuilder();
					sb.Append(zone.surfaces[i].surfacename);
					sb.Append("_Window ");
					sb.Append(j);
					zone.surfaces[i].nwindows++;
					zone.surfaces[i].windows[j].name = sb.ToString();
					zone.surfaces[i].windows[j].surfacetype = SurfaceType.Window;
					zone.surfaces[i].windows[j].buildingsurfacename = zone.surfaces[i].surfacename;
					zone.surfaces[i].windows[j].viewfactor = -999;
					zone.surfaces[i].windows[j].viewfactorauto = "autocalculate";
					zone.surfaces[i].windows[j].multiplier = 1;
					zone.surfaces[i].windows[j].nvertices = 4;
					if (i == 0)
					{
						double hspace = (length - windown[i] * windowwidth[i]) / (windown[i] + 1);
						double vspace = (height - windowheight[i]) / 2.0;
						zone.surfaces[i].windows[j].vertex[0, 0] = (j + 1) * hspace + j * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[0, 1] = 0;
						zone.surfaces[i].windows[j].vertex[0, 2] = vspace + windowheight[i];
						zone.surfaces[i].windows[j].vertex[1, 0] = (j + 1) * hspace + j * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[1, 1] = 0;
						zone.surfaces[i].windows[j].vertex[1, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[2, 0] = (j + 1) * hspace + (j + 1) * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[2, 1] = 0;
						zone.surfaces[i].windows[j].vertex[2, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[3, 0] = (j + 1) * hspace + (j + 1) * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[3, 1] = 0;
						zone.surfaces[i].windows[j].vertex[3, 2] = vspace + windowheight[i];
					}
					if (i == 3)
					{
						double hspace = (width - windown[i] * windowwidth[i]) / (windown[i] + 1);
						double vspace = (height - windowheight[i]) / 2.0;
						zone.surfaces[i].windows[j].vertex[0, 0] = length;
						zone.surfaces[i].windows[j].vertex[0, 1] = (j + 1) * hspace + j * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[0, 2] = vspace + windowheight[i];
						zone.surfaces[i].windows[j].vertex[1, 0] = length;
						zone.surfaces[i].windows[j].vertex[1, 1] = (j + 1) * hspace + j * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[1, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[2, 0] = length;
						zone.surfaces[i].windows[j].vertex[2, 1] = (j + 1) * hspace + (j + 1) * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[2, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[3, 0] = length;
						zone.surfaces[i].windows[j].vertex[3, 1] = (j + 1) * hspace + (j + 1) * windowwidth[i];
						zone.surfaces[i].windows[j].vertex[3, 2] = vspace + windowheight[i];
					}
					// On the y=width and x=0 walls, positions are measured back from the far end.
					// That keeps window 0 nearest the wall's upper-left corner seen from outside,
					// as on the other two walls, and keeps the corner order matching the wall.
					if (i == 1)
					{
						double hspace = (length - windown[i] * windowwidth[i]) / (windown[i] + 1);
						double vspace = (height - windowheight[i]) / 2.0;
						zone.surfaces[i].windows[j].vertex[0, 0] = length - ((j + 1) * hspace + j * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[0, 1] = width;
						zone.surfaces[i].windows[j].vertex[0, 2] = vspace + windowheight[i];
						zone.surfaces[i].windows[j].vertex[1, 0] = length - ((j + 1) * hspace + j * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[1, 1] = width;
						zone.surfaces[i].windows[j].vertex[1, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[2, 0] = length - ((j + 1) * hspace + (j + 1) * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[2, 1] = width;
						zone.surfaces[i].windows[j].vertex[2, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[3, 0] = length - ((j + 1) * hspace + (j + 1) * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[3, 1] = width;
						zone.surfaces[i].windows[j].vertex[3, 2] = vspace + windowheight[i];
					}
					if (i == 2)
					{
						double hspace = (width - windown[i] * windowwidth[i]) / (windown[i] + 1);
						double vspace = (height - windowheight[i]) / 2.0;
						zone.surfaces[i].windows[j].vertex[0, 0] = 0;
						zone.surfaces[i].windows[j].vertex[0, 1] = width - ((j + 1) * hspace + j * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[0, 2] = vspace + windowheight[i];
						zone.surfaces[i].windows[j].vertex[1, 0] = 0;
						zone.surfaces[i].windows[j].vertex[1, 1] = width - ((j + 1) * hspace + j * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[1, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[2, 0] = 0;
						zone.surfaces[i].windows[j].vertex[2, 1] = width - ((j + 1) * hspace + (j + 1) * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[2, 2] = vspace;
						zone.surfaces[i].windows[j].vertex[3, 0] = 0;
						zone.surfaces[i].windows[j].vertex[3, 1] = width - ((j + 1) * hspace + (j + 1) * windowwidth[i]);
						zone.surfaces[i].windows[j].vertex[3, 2] = vspace + windowheight[i];
					}
				}
			}
		}
        /// <summary>
        /// Writes a marker line and the zone, then each surface followed by its windows, with a
        /// blank line after each object. A shading control follows its window only when present
        /// with a nonzero shadingtype, the same test setupshadings uses. Forced convection entries
        /// come last, one per surface, and only when setupzones ran with forced convection.
        /// </summary>
        public void writeoutrsz(StreamWriter sw, double version)
        {
            sw.WriteLine("!#RectangularSingleZone");
            zone.writeout(sw, version);
            for (int i = 0; i < zone.nsurfaces; i++)
            {
                zone.surfaces[i].writeout(sw);
                sw.WriteLine();
                for (int j = 0; j < zone.surfaces[i].nwindows; j++)
                {
                    zone.surfaces[i].windows[j].writeout(sw);
                    sw.WriteLine();
                    if (((zone.surfaces[i].shadingcontrols[j] != null) && (zone.surfaces[i].shadingcontrols[j].shadingtype != 0)))
                    {
                        zone.surfaces[i].shadingcontrols[j].writeout(sw);
                        sw.WriteLine();
                    }
                }
            }
            if (forced == true)
            {
                for (int i = 0; i < zone.nsurfaces; i++)
                    fc[i].writeout(sw);
            }
        }
	}


}
