/*
 * Reads an EnergyPlus-style input text into one in-memory building and writes it back out. Each
 * reader walks a StreamReader line by line. It takes the first comma- or semicolon-separated token
 * of a non-comment line as an object name and hands the stream to that object's own readin, so the
 * outer loop resumes wherever that call stops reading. readinzones uses "!" marker lines to decide
 * which fixed layout the file holds (single rectangle, five-zone, L-shape or T-shape), or else
 * treats the file as a plain list of zones. It then links surfaces to zones by zone name, windows
 * to surfaces by host-surface name and shading controls to windows by control name, and fills the
 * per-zone area, exterior-area and volume arrays. The thermostat, infiltration and daylighting
 * readers place their objects by matching against nzones and zonenames, so a zone read has to run
 * before them, and writeout picks the geometry writer from zbg.zonetype before emitting loads,
 * per-zone objects and compliance data.
 */
using System;
using System.IO;
namespace EnergyPlusLibrary {
	/// <summary>
	/// Holds one building at a time. The geometry holders for the different layouts sit side by
	/// side, but writeout emits only the one that zbg.zonetype selects. zonenames, infiltrations,
	/// daylightcontrols and thermostats are looked up by the same zone position, which comes from
	/// the file order of Zone objects. The layout branches of readinzones instead fill zoneareas,
	/// zoneextsurfareas and zonevolumes in their own fixed zone order.
	/// </summary>
	public class SimpleBuildingClass {
		/// <summary>
		/// Starts as a fresh object, so writeout has something to emit even when no
		/// Compliance:Building object was read. readincompliance replaces it with a new object each
		/// time it meets that header.
		/// </summary>
		public complianceobject compliance = new complianceobject();
		public GroundPreprocess gp = new GroundPreprocess();
		/// <summary>
		/// Its bld member is filled when readinzones meets a Building object; nothing else in this
		/// class reads or writes bs.
		/// </summary>
		public basictemplatesim bs = new basictemplatesim();
		/// <summary>
		/// Filled from the block that follows a "SimpleBuildingData" comment line. Its nstoreys
		/// sets the storey count used by the five-zone, L-shape and T-shape branches, and
		/// readinzones2 forces it to 1. writeout emits it ahead of layout geometry, but not ahead
		/// of the general zone list.
		/// </summary>
		public EPsimplebuilding basicbuildingdata = new EPsimplebuilding();
		/// <summary>
		/// General zone list, written when zbg.zonetype is negative. readinzones2 and the general
		/// branch of readinzones fill its zones and its Floorsurfaces entries, and the floor areas
		/// are taken from those entries.
		/// </summary>
		public readinidfzones idfz = new readinidfzones();
		/// <summary>
		/// Single rectangular zone. The one-zone branch of readinzones fills its zone and derives
		/// height, length, width and per-wall window data from fixed surface and vertex positions.
		/// </summary>
		public RectangleSingleZone rsz = new RectangleSingleZone();
		/// <summary>
		/// Five-zone layout with up to three floors in floors[0..2]. The matching measured
		/// parameters sit in fp[0..2], and the return-plenum and basement flags are held alongside
		/// them.
		/// </summary>
		public fivezonebuilding fzb = new fivezonebuilding();
		/// <summary>
		/// Holds the L-shape model in bc.lsb (zonetype 2) and the T-shape model in bc.tsb (zonetype
		/// 3); each has its own floors, floor parameters and plenum flags.
		/// </summary>
		public buildingchoice bc = new buildingchoice();
		/// <summary>
		/// Only zonetype is used here: -1 for the general zone list, 0 five-zone, 1 rectangle, 2
		/// L-shape, 3 T-shape. readinzones sets it from marker lines, and writeout branches on it.
		/// </summary>
		public zonebasicgeometry zbg = new zonebasicgeometry();
		/// <summary>
		/// Thirty slots. readinzones has a 30-entry Zone buffer and throws IndexOutOfRangeException
		/// on a 31st Zone, so the two limits agree there. Slot i names the i-th Zone in file order,
		/// except where the one-storey five-zone branch overwrites a slot with the plenum's name.
		/// </summary>
		public string[] zonenames = new string[30];
		public EPbuildingloads loads = new EPbuildingloads();
		/// <summary>
		/// Indexed like zonenames. writeout scans all 30 slots and skips nulls, so a slot above
		/// nzones that still holds an earlier object is written as well.
		/// </summary>
		public EPInfiltration[] infiltrations = new EPInfiltration[30];
		/// <summary>
		/// One hundred slots, well above the 30 zone names, because the layout branches store
		/// basement and plenum entries after the regular zones. Three L-shape floors, for example,
		/// use slots 0–23, a basement uses 24, and three plenum entries follow.
		/// </summary>
		public double[] zoneareas = new double[100];
		/// <summary>
		/// Number of Zone objects found by the latest zone read. Every zone-keyed reader and
		/// clearinfiltrations loop from 0 to nzones-1, so calling them before any zone read matches
		/// nothing.
		/// </summary>
		public int nzones;
		/// <summary>
		/// Per-zone exterior area. The general paths sum the areas of a zone's type-1 surfaces. The
		/// layout paths multiply perimeter lengths by storey or plenum height and give cores and
		/// basements 0.
		/// </summary>
		public double[] zoneextsurfareas = new double[100];
		/// <summary>
		/// Per-zone volume: floor area times a height taken from the geometry, as the readers below
		/// show for each layout.
		/// </summary>
		public double[] zonevolumes = new double[100];
		public fivezoneshadingcontrols fzshading = new fivezoneshadingcontrols();
		/// <summary>
		/// Filled from the block after a "WeatherLocationData" comment line in readinzones; nothing
		/// else here reads it.
		/// </summary>
		public EPWeatherDatas inputweather = new EPWeatherDatas();
		/// <summary>
		/// readindaylight stores the same object here and in daylightdefault for each matched zone;
		/// writeout emits only this array.
		/// </summary>
		public EPDaylighting[] daylightcontrols = new EPDaylighting[30];
		public EPDaylighting[] daylightdefault = new EPDaylighting[30];
		/// <summary>
		/// One hundred slots, but readinthermostats writes only slots below nzones;
		/// clearthermostats empties all of them.
		/// </summary>
		public EPTemplateThermostat[] thermostats = new EPTemplateThermostat[100];

		/// <summary>
		/// Writes the model in a fixed order: geometry, loads, per-zone infiltration and
		/// daylighting, thermostats, then compliance. Each per-zone object and the compliance block
		/// are followed by an empty line. The stream is neither flushed nor closed here, so the
		/// caller keeps ownership of it.
		/// </summary>
		public void writeout(StreamWriter sw, double version)
		{
			// A non-negative zonetype means a layout marker was recognised, and the building-data
			// block goes out before that layout's geometry. A negative value, which readinzones
			// leaves as -1 when no marker line appears, sends the general zone list through idfz
			// and writes no building-data block.
			if (zbg.zonetype >= 0)
			{
				basicbuildingdata.writeout(sw);
				if (zbg.zonetype == 0)
					fzb.writeoutfzb(sw, version);
				else
					if (zbg.zonetype == 1)
						rsz.writeoutrsz(sw, version);
					else
						if (zbg.zonetype == 2)
							bc.lsb.writeoutlsb(sw, version);
						else
							if (zbg.zonetype == 3)
								bc.tsb.writeout(sw, version);
			}
			else
				idfz.writeoutrsz(sw, version);
			// Loads follow the geometry on either path; version passes unchanged to every writer
			// that takes it.
			loads.writeout(sw, version);
			// Within each of the 30 slots, the infiltration object is written before the
			// daylighting control of the same slot. The output therefore interleaves the two kinds
			// zone by zone instead of grouping them by kind.
			for (int i = 0; i < 30; ++i)
			{
				if (infiltrations[i] != null)
				{
					infiltrations[i].writeout(sw);
					sw.WriteLine();
				}
				if (daylightcontrols[i] != null)
				{
					daylightcontrols[i].writeout(sw);
					sw.WriteLine();
				}
			}
			// Thermostats follow all infiltration and daylight objects, in slot order. A
			// thermostat matched to several zones occupies several slots and is therefore written
			// once per slot.
			for (int i = 0; i < 100; ++i)
				if (thermostats[i] != null)
				{
					thermostats[i].writeout(sw);
					sw.WriteLine();
				}
			// Compliance data always closes the output, after every zone-keyed object.
			compliance.writeout(sw);
			sw.WriteLine();
		}

		/// <summary>
		/// Only slots 0 to nzones-1 are cleared, and slots above them keep their objects, which
		/// writeout still emits. nzones should already describe the building whose infiltration is
		/// being replaced when this runs.
		/// </summary>
		public void clearinfiltrations()
		{
			for (int i = 0; i < this.nzones; ++i)
				infiltrations[i] = null;
		}

		/// <summary>
		/// Unlike clearinfiltrations, this empties all 100 slots whatever nzones is.
		/// </summary>
		public void clearthermostats()
		{
			for (int i = 0; i < 100; ++i)
				thermostats[i] = null;
		}

		/// <summary>
		/// Reads a general multi-zone file into idfz, taking it as an imported model. Every surface
		/// and window construction name gets " *F" appended, and floor areas, exterior areas and
		/// volumes are recomputed from the surfaces. Objects may appear in any order, because
		/// linking runs only after the whole stream has been read.
		/// </summary>
		public void readinzones2(StreamReader sr, double version)
		{
			int nz = 0;
			// Buffer capacities: 100 type-0 surfaces, 400 type-1, 100 of types 2 and 3 together,
			// and 400 windows. One object past a limit throws IndexOutOfRangeException while the
			// file is being read.
			EPBuildingSurface_Detailed[] ss1 = new EPBuildingSurface_Detailed[100];
			EPBuildingSurface_Detailed[] ss2 = new EPBuildingSurface_Detailed[400];
			EPBuildingSurface_Detailed[] ss3 = new EPBuildingSurface_Detailed[100];
			EPfenestrationsurface[] w = new EPfenestrationsurface[400];
			int ss1c = 0;
			int ss2c = 0;
			int ss3c = 0;
			int wc = 0;
			Equateclass eq = new Equateclass();
			string line;
			// The loop ends at end of stream. The nested readin calls advance this same reader, so
			// the lines they consume are never tested here.
			while ((line = sr.ReadLine()) != null)
			{
				// Only a "!" in the first column marks a comment. An indented "!-" field note is
				// not caught here; it goes through the split, and its first token matches no
				// object name.
				if (line.StartsWith("!") == false)
				{
					if (line != "")
					{
						string[] elements;
						string identifier;
						// Splitting on both separators with empty entries removed leaves the
						// object name first: "Zone," gives ["Zone"], and "  Zone;" gives ["
						// Zone"], which is trimmed next. A line made only of commas and semicolons
						// yields an empty array, and elements[0] throws.
						elements = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
						identifier = elements[0].Trim();
						// A Zone header gets a new EPZone, which reads its fields from the stream
						// and takes the next idfz.zones slot. nz counts these zones and becomes
						// nzones at the end.
						if (identifier == "Zone")
						{
							idfz.zones[nz] = new EPZone();
							idfz.zones[nz].readin(sr, version);
							nz++;
						}
						// Surfaces are sorted by surfacetype into three buffers. Type 0 goes to
						// ss1, which later supplies the floor used for area. Type 1 goes to ss2,
						// whose areas are summed as exterior area. Types 2 and 3 share ss3, whose
						// vertex heights give the volume. A surface of any other type is read and
						// then dropped.
						if (identifier == "BuildingSurface:Detailed")
						{
							EPBuildingSurface_Detailed s;
							s = new EPBuildingSurface_Detailed();
							s.readin(sr);
							if (s.surfacetype == 0)
							{
								ss1[ss1c] = eq.equatesurfaces(s);
								// The suffix goes on the object that equatesurfaces returned,
								// which is what the buffer keeps; the ss2, ss3 and window branches
								// below do the same.
								ss1[ss1c].constructionname = ss1[ss1c].constructionname + " *F";
								ss1c++;
							}
							if (s.surfacetype == 1)
							{
								ss2[ss2c] = eq.equatesurfaces(s);
								ss2[ss2c].constructionname = ss2[ss2c].constructionname + " *F";
								ss2c++;
							}
							if ((s.surfacetype == 2) || (s.surfacetype == 3))
							{
								ss3[ss3c] = eq.equatesurfaces(s);
								ss3[ss3c].constructionname = ss3[ss3c].constructionname + " *F";
								ss3c++;
							}
						}
						if (identifier == "FenestrationSurface:Detailed")
						{
							EPfenestrationsurface win;
							win = new EPfenestrationsurface();
							win.readin(sr);
							// Windows are buffered with no zone context. They are attached later
							// by host-surface name, so a window may come before its surface in the
							// file.
							w[wc] = eq.equatewindows(win);
							w[wc].constructionname = w[wc].constructionname + " *F";
							wc++;
						}
					}
				}
			}
			// Linking order puts each zone's type-1 surfaces first, then types 2 and 3, then
			// floors, whatever the file order. Each buffered surface is compared with every zone
			// and appended to each zone whose name equals its zonename exactly, with a
			// case-sensitive comparison.
			for (int j = 0; j < ss2c; ++j)
				for (int i = 0; i < nz; ++i)
					if (ss2[j].zonename == idfz.zones[i].zonename)
					{
						// The surface is appended at the zone's current nsurfaces and the count is
						// then raised, so numbering continues from whatever count the freshly read
						// EPZone started with.
						idfz.zones[i].surfaces[idfz.zones[i].nsurfaces] = eq.equatesurfaces(ss2[j]);
						idfz.zones[i].nsurfaces++;
					}
			for (int j = 0; j < ss3c; ++j)
				for (int i = 0; i < nz; ++i)
					if (ss3[j].zonename == idfz.zones[i].zonename)
					{
						idfz.zones[i].surfaces[idfz.zones[i].nsurfaces] = eq.equatesurfaces(ss3[j]);
						idfz.zones[i].nsurfaces++;
					}
			for (int j = 0; j < ss1c; ++j)
				for (int i = 0; i < nz; ++i)
					if (ss1[j].zonename == idfz.zones[i].zonename)
					{
						idfz.zones[i].surfaces[idfz.zones[i].nsurfaces] = eq.equatesurfaces(ss1[j]);
						idfz.zones[i].nsurfaces++;
					}
			// Window linking runs after every zone holds its surfaces. A window is compared by
			// buildingsurfacename with each surface of each zone and appended at that surface's
			// nwindows on every match. A window whose host name matches nothing is dropped.
			for (int j = 0; j < wc; ++j)
				for (int i = 0; i < nz; ++i)
					for (int k = 0; k < idfz.zones[i].nsurfaces; ++k)
						if (w[j].buildingsurfacename == idfz.zones[i].surfaces[k].surfacename)
						{
							idfz.zones[i].surfaces[k].windows[idfz.zones[i].surfaces[k].nwindows] = eq.equatewindows(w[j]);
							idfz.zones[i].surfaces[k].nwindows++;
						}
			// nzones switches to the imported zone count here, so later zone-keyed readers loop
			// over these zones only.
			nzones = nz;
			// An imported model is served as one group of zones, by one system and the one-storey
			// defaults, so it has one storey whatever the building before it had.
			basicbuildingdata.nstoreys = 1;
			// Slot i of zonenames now names idfz.zones[i], and the area, exterior-area and volume
			// entries below use the same index.
			for (int i = 0; i < nzones; ++i)
				zonenames[i] = idfz.zones[i].zonename;
			// The loop overwrites, so when a zone has two type-0 surfaces, the one later in the
			// file supplies the floor. A zone with no type-0 surface keeps whatever Floorsurfaces
			// held before this call.
			for (int j = 0; j < ss1c; ++j)
				for (int i = 0; i < nz; ++i)
					if (ss1[j].zonename == idfz.zones[i].zonename)
						idfz.Floorsurfaces[i] = eq.equatesurfaces(ss1[j]);

			// A null floor entry leaves zoneareas[i] and floorarea untouched, so both keep earlier
			// values. Otherwise the area comes from the surface's own computearea(0, 1).
			for (int i = 0; i < nzones; ++i)
				if (idfz.Floorsurfaces[i] != null)
				{
					zoneareas[i] = idfz.Floorsurfaces[i].computearea(0, 1);
					idfz.zones[i].floorarea = zoneareas[i];
				}
			//process the extsurfarea at the zone
			//include the area of the BuildingSurface:Detailed classified as wall and roof
			for (int j = 0; j < nz; ++j)
				zoneextsurfareas[j] = 0.0;
			// Exterior area is summed from computearea2 over the zone's type-1 surfaces only. The
			// reset just above stops an earlier read's totals from adding in; surfaces of types 0,
			// 2 and 3 do not count.
			for (int j = 0; j < ss2c; ++j)
				for (int i = 0; i < nz; ++i)
					if (ss2[j].zonename == idfz.zones[i].zonename)
						zoneextsurfareas[i] = zoneextsurfareas[i] + ss2[j].computearea2();
			// Volume is floor area times the mean z of a type-2 or type-3 surface's vertices; with
			// several such surfaces in a zone, the last one read wins. For example, vertices at z
			// 3.0, 3.0, 3.5 and 3.5 give 13.0 / 4 = 3.25, and a floor area of 40.0 gives 130.0. A
			// zone with no such surface keeps its old volume.
			for (int j = 0; j < ss3c; ++j)
				for (int i = 0; i < nz; ++i)
					if (ss3[j].zonename == idfz.zones[i].zonename)
					{
						double height = 0.0;
						for (int k = 0; k < ss3[j].nvertices; ++k)
							height = height + ss3[j].vertex[k, 2];
						// The factor is the mean of absolute z values, not a difference from the
						// floor level. A surface with nvertices 0 would divide 0.0 by 0.0 and give
						// NaN.
						double avgheight = height / Convert.ToDouble(ss3[j].nvertices);
						zonevolumes[i] = zoneareas[i] * avgheight;
					}
		}

		/// <summary>
		/// Main zone reader. It gathers Zone, surface, window and shading-control objects into
		/// local buffers, reads the building, simple-building and weather blocks as it meets them,
		/// and reads layout markers from comment lines. After the stream ends it builds at most one
		/// geometry model, chosen by zone count and marker. A marked layout whose zone count fails
		/// its branch test falls through every branch and fills no geometry.
		/// </summary>
		public void readinzones(StreamReader sr, double version)
		{
			int multizonemarker = 0;
			bool basement = false;
			// The reset means a file without a layout marker ends up as the general zone list,
			// even when an earlier read had chosen a layout.
			zbg.zonetype = -1;
			// Capacities are 30 zones, 180 surfaces, and 5000 windows and shading controls. One
			// more object of a kind throws IndexOutOfRangeException, and the 30-zone limit matches
			// the size of zonenames.
			EPZone[] z = new EPZone[30];
			EPBuildingSurface_Detailed[] s = new EPBuildingSurface_Detailed[180];
			EPfenestrationsurface[] w = new EPfenestrationsurface[5000];
			epwindowpropertyshadingcontrol[] shadingcontrols = new epwindowpropertyshadingcontrol[5000];
			int zcounter = 0;
			int scounter = 0;
			int wcounter = 0;
			int shadingcounter = 0;
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				if (line.StartsWith("!") == false)
				{
					if (line != "")
					{
						string[] elements;
						string identifier;
						elements = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
						identifier = elements[0].Trim();
						// A Building header is handled by its own if, separate from the else-chain
						// below, and bs.bld reads the rest of that object.
						if (identifier == "Building")
							bs.bld.readin(sr);
						if (identifier == "Zone")
						{
							z[zcounter] = new EPZone();
							z[zcounter].readin(sr, version);
							zcounter++;
						}
						else
						if (identifier == "BuildingSurface:Detailed")
						{
							s[scounter] = new EPBuildingSurface_Detailed();
							s[scounter].readin(sr);
							scounter++;
						}
						else
						if (identifier == "FenestrationSurface:Detailed")
						{
							w[wcounter] = new EPfenestrationsurface();
							w[wcounter].readin(sr);
							wcounter++;
						}
						else
						if (identifier == "WindowProperty:ShadingControl")
						{
							shadingcontrols[shadingcounter] = new epwindowpropertyshadingcontrol();
							shadingcontrols[shadingcounter].readin(sr);
							shadingcounter++;
						}
					}
				}  //if not a comment line
				else
				if (line.StartsWith("!"))
				{
					// Layout markers live in "!" comment lines. The checks are independent, so
					// when several markers appear the last one read decides both variables. The
					// rectangle and five-zone tests need only a "#" anywhere on the line plus the
					// layout word, while the L-shape and T-shape tests need the word itself
					// prefixed with "#".
					if (line.Contains("#") && line.Contains("RectangularSingleZone"))
					{
						multizonemarker = 0;
						zbg.zonetype = 1;
					}
					if (line.Contains("#") && line.Contains("FiveZoneRectangular"))
					{
						multizonemarker = 1;
						zbg.zonetype = 0;
					}
					if (line.Contains("#") && line.Contains("#SixZoneLShape"))
					{
						multizonemarker = 1;
						zbg.zonetype = 2;
					}
					if (line.Contains("#") && line.Contains("#TShapeBld"))
					{
						multizonemarker = 1;
						zbg.zonetype = 3;
					}
					// These two blocks are flagged by a comment line with no "#" required, and
					// their readin calls read the lines that follow from the same stream. nstoreys
					// is only used after the loop, so the SimpleBuildingData block may sit
					// anywhere in the file.
					if (line.Contains("SimpleBuildingData"))
						basicbuildingdata.readin(sr);
					if (line.Contains("WeatherLocationData"))
						inputweather.readin(sr);
				}//if a comment line
			}//end while
			// The buffers are complete from here on. File order still matters for slot numbering
			// and for cases where a later match overwrites an earlier one.
			nzones = zcounter;
			for (int i = 0; i < nzones; ++i)
				zonenames[i] = z[i].zonename;
			// multizonemarker is 0 only when the rectangular-single-zone marker was seen or no marker appeared.
			// The single-zone branch therefore also needs exactly one Zone object.
			if (nzones == 1 && multizonemarker == 0)
			{//make a rectangleZonebuilding model
				// The zone's surfaces are taken in file order. The dimension code below reads
				// surfaces 0 to 3 and their vertices by fixed position, so the first four surfaces
				// listed for the zone must be the ones those measurements assume, each with at
				// least four vertices.
				rsz.zone = z[0];
				int zonesurfaces = 0;
				for (int i = 0; i < scounter; ++i)
				{
					// Surfaces match by exact zone name, and nsurfaces follows the count as it
					// grows. If no surface matches, nsurfaces keeps the value the EPZone held.
					if (s[i].zonename == rsz.zone.zonename)
					{
						rsz.zone.surfaces[zonesurfaces] = s[i];
						++zonesurfaces;
						rsz.zone.nsurfaces = zonesurfaces;
					}
				}
				// Each surface collects its windows by host-surface name, with nwindows tracking
				// the count in the same way as nsurfaces above.
				for (int i = 0; i < rsz.zone.nsurfaces; ++i)
				{
					int surfacewindows = 0;
					for (int j = 0; j < wcounter; ++j)
					{
						if (w[j].buildingsurfacename == rsz.zone.surfaces[i].surfacename)
						{
							rsz.zone.surfaces[i].windows[surfacewindows] = new EPfenestrationsurface();
							rsz.zone.surfaces[i].windows[surfacewindows] = w[j];
							++surfacewindows;
							rsz.zone.surfaces[i].nwindows = surfacewindows;
						}
					}
					// A window's shading control lands at the same index j in shadingcontrols as
					// the window has in windows, which keeps the two arrays parallel. A window
					// whose control name matches nothing leaves that slot as it was.
					for (int j = 0; j < rsz.zone.surfaces[i].nwindows; ++j)
						for (int k = 0; k < shadingcounter; ++k)
							if (shadingcontrols[k].name == rsz.zone.surfaces[i].windows[j].shadingcontrol)
								rsz.zone.surfaces[i].shadingcontrols[j] = shadingcontrols[k];
				}
				// Height is the vertical distance between vertices 0 and 1 of surface 0; z values
				// of 0.0 and 3.0 give 3.0.
				rsz.height = Math.Abs(rsz.zone.surfaces[0].vertex[0, 2] - rsz.zone.surfaces[0].vertex[1, 2]);
				// Length is the x distance between vertices 3 and 0 of surface 0. Width is a y
				// distance taken across two different surfaces, from vertex 0 of surface 2 to
				// vertex 3 of surface 0.
				rsz.length = Math.Abs(rsz.zone.surfaces[0].vertex[3, 0] - rsz.zone.surfaces[0].vertex[0, 0]);
				rsz.width = Math.Abs(rsz.zone.surfaces[2].vertex[0, 1] - rsz.zone.surfaces[0].vertex[3, 1]);
				// windown records window counts for the first four surfaces only; windows on any
				// further surface are linked but not counted.
				for (int i = 0; i < 4; ++i)
					rsz.windown[i] = rsz.zone.surfaces[i].nwindows;
				// Only the first window on a surface is measured: height from the z of vertices 0
				// and 1, and width along x for surfaces 0 and 1 or along y for surfaces 2 and 3.
				// Other windows on the same surface are not measured.
				if (rsz.zone.surfaces[0].nwindows > 0)
				{
					rsz.windowheight[0] = Math.Abs(rsz.zone.surfaces[0].windows[0].vertex[0, 2] - rsz.zone.surfaces[0].windows[0].vertex[1, 2]);
					rsz.windowwidth[0] = Math.Abs(rsz.zone.surfaces[0].windows[0].vertex[3, 0] - rsz.zone.surfaces[0].windows[0].vertex[0, 0]);
				}
				if (rsz.zone.surfaces[1].nwindows > 0)
				{
					rsz.windowheight[1] = Math.Abs(rsz.zone.surfaces[1].windows[0].vertex[0, 2] - rsz.zone.surfaces[1].windows[0].vertex[1, 2]);
					rsz.windowwidth[1] = Math.Abs(rsz.zone.surfaces[1].windows[0].vertex[3, 0] - rsz.zone.surfaces[1].windows[0].vertex[0, 0]);
				}
				if (rsz.zone.surfaces[2].nwindows > 0)
				{
					rsz.windowheight[2] = Math.Abs(rsz.zone.surfaces[2].windows[0].vertex[0, 2] - rsz.zone.surfaces[2].windows[0].vertex[1, 2]);
					rsz.windowwidth[2] = Math.Abs(rsz.zone.surfaces[2].windows[0].vertex[0, 1] - rsz.zone.surfaces[2].windows[0].vertex[3, 1]);
				}
				if (rsz.zone.surfaces[3].nwindows > 0)
				{
					rsz.windowheight[3] = Math.Abs(rsz.zone.surfaces[3].windows[0].vertex[0, 2] - rsz.zone.surfaces[3].windows[0].vertex[1, 2]);
					rsz.windowwidth[3] = Math.Abs(rsz.zone.surfaces[3].windows[0].vertex[0, 1] - rsz.zone.surfaces[3].windows[0].vertex[3, 1]);
				}
				// The areas treat the zone as a box: length 10, width 8 and height 3 give a floor
				// of 80, an exterior of 2 × (30 + 24) = 108 and a volume of 240.
				zoneareas[0] = rsz.length * rsz.width;
				zoneextsurfareas[0] = 2.0 * (rsz.length * rsz.height + rsz.width * rsz.height);
				zonevolumes[0] = rsz.length * rsz.width * rsz.height;
			}
			else
			if (nzones > 1 && multizonemarker == 1 && zbg.zonetype == 0)
			{//insert all basic elements data to fivezonefloor class
				// The storey count comes from the SimpleBuildingData block, not from the zones.
				// Floors and floor parameters are created for at most three storeys, so a zone
				// named for a level above nstoreys lands in whatever fzb.floors holds at that
				// index, which this call did not create.
				fzb.nstories = Convert.ToInt32(basicbuildingdata.nstoreys);
				if (fzb.nstories >= 1)
				{
					fzb.fp[0] = new floorparms();
					fzb.floors[0] = new fivezonefloorwithplenum();
				}
				if (fzb.nstories >= 2)
				{
					fzb.fp[1] = new floorparms();
					fzb.floors[1] = new fivezonefloorwithplenum();
				}
				if (fzb.nstories >= 3)
				{
					fzb.fp[2] = new floorparms();
					fzb.floors[2] = new fivezonefloorwithplenum();
				}
				// Each zone is placed by substrings of its name. A level tag picks the floor, and
				// a role tag picks the slot: Perimeter 1 to 4 go to zones[0] to zones[3], Core to
				// zones[4], and Plenum to the plenum holder. Matching is case-sensitive, and a
				// zone with no known tag is not placed.
				for (int i = 0; i < nzones; ++i)
				{
					// Level 1 is recognised by "Level_1" or "Level_Bottom". The three level tests
					// are separate ifs, so a name holding two level tags would be placed on both
					// floors.
					if ((z[i].zonename.Contains("Level_1")) || (z[i].zonename.Contains("Level_Bottom")))
					{
						// Every slot follows the same steps: gather the zone's surfaces in file
						// order, attach windows to each surface by host name, then give each
						// window the shading control that matches its name, at the window's own
						// index.
						if (z[i].zonename.Contains("Perimeter 1"))
						{
							fzb.floors[0].zones[0] = z[i];
							int k = 0;
							// k is local to this slot, so counting starts from zero. nsurfaces
							// ends at the number of matches, or keeps its old value if nothing
							// matches.
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[0].zones[0].zonename)
								{
									fzb.floors[0].zones[0].surfaces[k] = s[j];
									++k;
									fzb.floors[0].zones[0].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[0].zones[0].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[0].zones[0].surfaces[j].surfacename)
									{
										fzb.floors[0].zones[0].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[0].zones[0].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[0].zones[0].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[0].zones[0].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[0].zones[0].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Slot 1. Its surfaces[3] later supplies fp[0].windown[1] and the first
						// window's height and x-direction width.
						if (z[i].zonename.Contains("Perimeter 2"))
						{
							fzb.floors[0].zones[1] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[0].zones[1].zonename)
								{
									fzb.floors[0].zones[1].surfaces[k] = s[j];
									++k;
									fzb.floors[0].zones[1].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[0].zones[1].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[0].zones[1].surfaces[j].surfacename)
									{
										fzb.floors[0].zones[1].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[0].zones[1].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[0].zones[1].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[0].zones[1].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[0].zones[1].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Slot 2. Its surfaces[3] later gives the floor width, as the y span of
						// vertices 0 and 3, and the window data for index 2, measured along y.
						if (z[i].zonename.Contains("Perimeter 3"))
						{
							fzb.floors[0].zones[2] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[0].zones[2].zonename)
								{
									fzb.floors[0].zones[2].surfaces[k] = s[j];
									++k;
									fzb.floors[0].zones[2].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[0].zones[2].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[0].zones[2].surfaces[j].surfacename)
									{
										fzb.floors[0].zones[2].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[0].zones[2].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[0].zones[2].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[0].zones[2].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[0].zones[2].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Slot 3. Its surfaces[3] supplies window count, height and y-direction
						// width for index 3.
						if (z[i].zonename.Contains("Perimeter 4"))
						{
							fzb.floors[0].zones[3] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[0].zones[3].zonename)
								{
									fzb.floors[0].zones[3].surfaces[k] = s[j];
									++k;
									fzb.floors[0].zones[3].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[0].zones[3].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[0].zones[3].surfaces[j].surfacename)
									{
										fzb.floors[0].zones[3].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[0].zones[3].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[0].zones[3].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[0].zones[3].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[0].zones[3].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Core goes to slot 4. Its surfaces and windows are linked like the
						// others, but the dimension code never reads them, and the core's exterior
						// area is set to 0.
						if (z[i].zonename.Contains("Core"))
						{
							fzb.floors[0].zones[4] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[0].zones[4].zonename)
								{
									fzb.floors[0].zones[4].surfaces[k] = s[j];
									++k;
									fzb.floors[0].zones[4].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[0].zones[4].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[0].zones[4].surfaces[j].surfacename)
									{
										fzb.floors[0].zones[4].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[0].zones[4].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[0].zones[4].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[0].zones[4].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[0].zones[4].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Plenum surfaces are first collected into a 14-slot buffer, so a plenum
						// with more than 14 surfaces throws IndexOutOfRangeException here. The
						// count then picks the holder: exactly 14 fills plenum, exactly 10 fills
						// plenum10, and any other count fills neither.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[14];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							if (k == 14)
							{
								Equateclass eq = new Equateclass();
								fzb.floors[0].plenum = eq.equatezonetop14(z[i]);
								for (int j = 0; j < k; ++j)
								{
									fzb.floors[0].plenum.surfaces[j] = s1[j];
									fzb.floors[0].plenum.nsurfaces = k;
								}
								// The plenum height is the z distance between vertices 0 and 1 of
								// the plenum's first surface, stored on the floor parameters so
								// the area code can use it.
								fzb.fp[0].pheight = Math.Abs(fzb.floors[0].plenum.surfaces[0].vertex[0, 2] - fzb.floors[0].plenum.surfaces[0].vertex[1, 2]);
								fzb.floors[0].plenumflag = true;
							}
							else
							if (k == 10)
							{
								// The ten-surface form is handled the same way but goes into
								// plenum10 with its own flag; the two flags record which holder
								// this floor uses.
								Equateclass eq = new Equateclass();
								fzb.floors[0].plenum10 = eq.equatezonetop10(z[i]);
								for (int j = 0; j < k; ++j)
								{
									fzb.floors[0].plenum10.surfaces[j] = s1[j];
									fzb.floors[0].plenum10.nsurfaces = k;
								}
								fzb.fp[0].pheight = Math.Abs(fzb.floors[0].plenum10.surfaces[0].vertex[0, 2] - fzb.floors[0].plenum10.surfaces[0].vertex[1, 2]);
								fzb.floors[0].plenum10flag = true;
							}
							// These two lines run for any surface count. returnplenum is therefore
							// set even when neither holder was filled, and plenumheight then
							// copies fp[0].pheight as it already stood.
							fzb.floors[0].plenumheight = fzb.fp[0].pheight;
							fzb.returnplenum = true;
						}
					}
					// Level 2, tagged "Level_2" or "Level_Middle", repeats the level-1 placement
					// into floors[1] and fp[1]. This call creates floors[1] only when nstories is
					// at least 2.
					if ((z[i].zonename.Contains("Level_2")) || (z[i].zonename.Contains("Level_Middle")))
					{
						if (z[i].zonename.Contains("Perimeter 1"))
						{
							// Level-2 slot 0. Its surfaces[3] later gives fp[1] its length and the
							// window data for index 0.
							fzb.floors[1].zones[0] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[1].zones[0].zonename)
								{
									fzb.floors[1].zones[0].surfaces[k] = s[j];
									++k;
									fzb.floors[1].zones[0].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[1].zones[0].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[1].zones[0].surfaces[j].surfacename)
									{
										fzb.floors[1].zones[0].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[1].zones[0].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[1].zones[0].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[1].zones[0].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[1].zones[0].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 2"))
						{
							// Level-2 slot 1, linked exactly like the ground-floor slot 1.
							fzb.floors[1].zones[1] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[1].zones[1].zonename)
								{
									fzb.floors[1].zones[1].surfaces[k] = s[j];
									++k;
									fzb.floors[1].zones[1].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[1].zones[1].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[1].zones[1].surfaces[j].surfacename)
									{
										fzb.floors[1].zones[1].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[1].zones[1].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[1].zones[1].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[1].zones[1].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[1].zones[1].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 3"))
						{
							// Level-2 slot 2. Its surfaces[3] supplies fp[1].width and window
							// index 2.
							fzb.floors[1].zones[2] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[1].zones[2].zonename)
								{
									fzb.floors[1].zones[2].surfaces[k] = s[j];
									++k;
									fzb.floors[1].zones[2].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[1].zones[2].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[1].zones[2].surfaces[j].surfacename)
									{
										fzb.floors[1].zones[2].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[1].zones[2].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[1].zones[2].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[1].zones[2].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[1].zones[2].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 4"))
						{
							fzb.floors[1].zones[3] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[1].zones[3].zonename)
								{
									fzb.floors[1].zones[3].surfaces[k] = s[j];
									++k;
									fzb.floors[1].zones[3].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[1].zones[3].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[1].zones[3].surfaces[j].surfacename)
									{
										fzb.floors[1].zones[3].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[1].zones[3].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[1].zones[3].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[1].zones[3].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[1].zones[3].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core"))
						{
							fzb.floors[1].zones[4] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[1].zones[4].zonename)
								{
									fzb.floors[1].zones[4].surfaces[k] = s[j];
									++k;
									fzb.floors[1].zones[4].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[1].zones[4].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[1].zones[4].surfaces[j].surfacename)
									{
										fzb.floors[1].zones[4].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[1].zones[4].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[1].zones[4].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[1].zones[4].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[1].zones[4].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Level-2 plenum, with the same 14-or-10 surface rule, storing its height
						// in fp[1].pheight. The area code below still sizes every plenum entry
						// from fp[0].pheight.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[14];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							if (k == 14)
							{
								Equateclass eq = new Equateclass();
								fzb.floors[1].plenum = eq.equatezonetop14(z[i]);
								for (int j = 0; j < k; ++j)
								{
									fzb.floors[1].plenum.surfaces[j] = s1[j];
									fzb.floors[1].plenum.nsurfaces = k;
								}
								fzb.fp[1].pheight = Math.Abs(fzb.floors[1].plenum.surfaces[0].vertex[0, 2] - fzb.floors[1].plenum.surfaces[0].vertex[1, 2]);
								fzb.floors[1].plenumflag = true;
							}
							else
							if (k == 10)
							{
								Equateclass eq = new Equateclass();
								fzb.floors[1].plenum10 = eq.equatezonetop10(z[i]);
								for (int j = 0; j < k; ++j)
								{
									fzb.floors[1].plenum10.surfaces[j] = s1[j];
									fzb.floors[1].plenum10.nsurfaces = k;
								}
								fzb.fp[1].pheight = Math.Abs(fzb.floors[1].plenum10.surfaces[0].vertex[0, 2] - fzb.floors[1].plenum10.surfaces[0].vertex[1, 2]);
								fzb.floors[1].plenum10flag = true;
							}
							fzb.floors[1].plenumheight = fzb.fp[1].pheight;
							fzb.returnplenum = true;
						}
					}
					// Level 3, tagged "Level_3" or "Level_Top", fills floors[2] and fp[2] in the
					// same way. This call creates floors[2] only when nstories is 3 or more.
					if ((z[i].zonename.Contains("Level_3")) || (z[i].zonename.Contains("Level_Top")))
					{
						if (z[i].zonename.Contains("Perimeter 1"))
						{
							// Level-3 slot 0, the source of fp[2].height, ext and length.
							fzb.floors[2].zones[0] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[2].zones[0].zonename)
								{
									fzb.floors[2].zones[0].surfaces[k] = s[j];
									++k;
									fzb.floors[2].zones[0].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[2].zones[0].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[2].zones[0].surfaces[j].surfacename)
									{
										fzb.floors[2].zones[0].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[2].zones[0].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[2].zones[0].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[2].zones[0].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[2].zones[0].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 2"))
						{
							fzb.floors[2].zones[1] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[2].zones[1].zonename)
								{
									fzb.floors[2].zones[1].surfaces[k] = s[j];
									++k;
									fzb.floors[2].zones[1].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[2].zones[1].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[2].zones[1].surfaces[j].surfacename)
									{
										fzb.floors[2].zones[1].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[2].zones[1].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[2].zones[1].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[2].zones[1].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[2].zones[1].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 3"))
						{
							fzb.floors[2].zones[2] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[2].zones[2].zonename)
								{
									fzb.floors[2].zones[2].surfaces[k] = s[j];
									++k;
									fzb.floors[2].zones[2].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[2].zones[2].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[2].zones[2].surfaces[j].surfacename)
									{
										fzb.floors[2].zones[2].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[2].zones[2].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[2].zones[2].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[2].zones[2].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[2].zones[2].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 4"))
						{
							fzb.floors[2].zones[3] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[2].zones[3].zonename)
								{
									fzb.floors[2].zones[3].surfaces[k] = s[j];
									++k;
									fzb.floors[2].zones[3].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[2].zones[3].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[2].zones[3].surfaces[j].surfacename)
									{
										fzb.floors[2].zones[3].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[2].zones[3].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[2].zones[3].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[2].zones[3].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[2].zones[3].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core"))
						{
							fzb.floors[2].zones[4] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[2].zones[4].zonename)
								{
									fzb.floors[2].zones[4].surfaces[k] = s[j];
									++k;
									fzb.floors[2].zones[4].nsurfaces = k;
								}
							for (int j = 0; j < fzb.floors[2].zones[4].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == fzb.floors[2].zones[4].surfaces[j].surfacename)
									{
										fzb.floors[2].zones[4].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										fzb.floors[2].zones[4].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < fzb.floors[2].zones[4].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == fzb.floors[2].zones[4].surfaces[j].windows[k1].shadingcontrol)
											fzb.floors[2].zones[4].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// Level-3 plenum, again with the 14-slot buffer and the exact 14 or 10
						// counts.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[14];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							if (k == 14)
							{
								Equateclass eq = new Equateclass();
								fzb.floors[2].plenum = eq.equatezonetop14(z[i]);
								for (int j = 0; j < k; ++j)
								{
									fzb.floors[2].plenum.surfaces[j] = s1[j];
									fzb.floors[2].plenum.nsurfaces = k;
								}
								fzb.fp[2].pheight = Math.Abs(fzb.floors[2].plenum.surfaces[0].vertex[0, 2] - fzb.floors[2].plenum.surfaces[0].vertex[1, 2]);
								fzb.floors[2].plenumflag = true;
							}
							else
							if (k == 10)
							{
								Equateclass eq = new Equateclass();
								fzb.floors[2].plenum10 = eq.equatezonetop10(z[i]);
								for (int j = 0; j < k; ++j)
								{
									fzb.floors[2].plenum10.surfaces[j] = s1[j];
									fzb.floors[2].plenum10.nsurfaces = k;
								}
								fzb.fp[2].pheight = Math.Abs(fzb.floors[2].plenum10.surfaces[0].vertex[0, 2] - fzb.floors[2].plenum10.surfaces[0].vertex[1, 2]);
								fzb.floors[2].plenum10flag = true;
							}
							fzb.floors[2].plenumheight = fzb.fp[2].pheight;
							fzb.returnplenum = true;
						}
					}
					if (basement)
						if (z[i].zonename.Contains("Basement level"))
						{
							Equateclass eq = new Equateclass();
							fzb.floors[0].bsmt = eq.equatezonetobasement(z[i]);
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == fzb.floors[0].bsmt.zonename)
								{
									fzb.floors[0].bsmt.surfaces[k] = s[j];
									++k;
									fzb.floors[0].bsmt.nsurfaces = k;
								}
							fzb.floors[0].basementheight = Math.Abs(fzb.floors[0].bsmt.surfaces[0].vertex[0, 2] - fzb.floors[2].bsmt.surfaces[0].vertex[1, 2]);
							fzb.basementtrue = true;
							fzb.fp[0].bheight = fzb.floors[0].basementheight;
							fzb.floors[0].basementflag = true;
						}
				}//for loop of number of nzones
				// Dimensions are read from fixed surface and vertex positions. surfaces[3] of each
				// perimeter zone is the surface whose windows are counted, and zones[0] to
				// zones[3] must all be present on every created floor.
				if (fzb.nstories >= 1)
				{
					// Height comes from zones[0].surfaces[0], as the z distance of vertices 0 and
					// 1. ext is the absolute y of that surface's vertex 0 and serves as the
					// perimeter depth, so it equals that depth only when the footprint edge lies
					// on y = 0.
					fzb.fp[0].height = Math.Abs(fzb.floors[0].zones[0].surfaces[0].vertex[0, 2] - fzb.floors[0].zones[0].surfaces[0].vertex[1, 2]);
					fzb.fp[0].ext = Math.Abs(fzb.floors[0].zones[0].surfaces[0].vertex[0, 1]);
					// Length is the x span of vertices 2 and 0 of zones[0].surfaces[3]. Width is
					// the y span of vertices 0 and 3 of zones[2].surfaces[3].
					fzb.fp[0].length = Math.Abs(fzb.floors[0].zones[0].surfaces[3].vertex[2, 0] - fzb.floors[0].zones[0].surfaces[3].vertex[0, 0]);
					fzb.fp[0].width = Math.Abs(fzb.floors[0].zones[2].surfaces[3].vertex[0, 1] - fzb.floors[0].zones[2].surfaces[3].vertex[3, 1]);
					// Only windows on surfaces[3] of the four perimeter zones are counted; windows
					// on other surfaces are linked above but not counted here.
					fzb.fp[0].windown[0] = fzb.floors[0].zones[0].surfaces[3].nwindows;
					fzb.fp[0].windown[1] = fzb.floors[0].zones[1].surfaces[3].nwindows;
					fzb.fp[0].windown[2] = fzb.floors[0].zones[2].surfaces[3].nwindows;
					fzb.fp[0].windown[3] = fzb.floors[0].zones[3].surfaces[3].nwindows;
					if (fzb.floors[0].zones[0].surfaces[3].nwindows > 0)
					{
						// Only the first window is measured. Zones 0 and 1 take their width along
						// x, and zones 2 and 3 along y.
						fzb.fp[0].windowheight[0] = Math.Abs(fzb.floors[0].zones[0].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[0].zones[0].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[0].windowwidth[0] = Math.Abs(fzb.floors[0].zones[0].surfaces[3].windows[0].vertex[3, 0] - fzb.floors[0].zones[0].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (fzb.floors[0].zones[1].surfaces[3].nwindows > 0)
					{
						fzb.fp[0].windowheight[1] = Math.Abs(fzb.floors[0].zones[1].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[0].zones[1].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[0].windowwidth[1] = Math.Abs(fzb.floors[0].zones[1].surfaces[3].windows[0].vertex[3, 0] - fzb.floors[0].zones[1].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (fzb.floors[0].zones[2].surfaces[3].nwindows > 0)
					{
						fzb.fp[0].windowheight[2] = Math.Abs(fzb.floors[0].zones[2].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[0].zones[2].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[0].windowwidth[2] = Math.Abs(fzb.floors[0].zones[2].surfaces[3].windows[0].vertex[0, 1] - fzb.floors[0].zones[2].surfaces[3].windows[0].vertex[3, 1]);
					}
					if (fzb.floors[0].zones[3].surfaces[3].nwindows > 0)
					{
						fzb.fp[0].windowheight[3] = Math.Abs(fzb.floors[0].zones[3].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[0].zones[3].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[0].windowwidth[3] = Math.Abs(fzb.floors[0].zones[3].surfaces[3].windows[0].vertex[0, 1] - fzb.floors[0].zones[3].surfaces[3].windows[0].vertex[3, 1]);
					}
				}
				// The second floor is measured from its own zones into fp[1], using the same
				// positions.
				if (fzb.nstories >= 2)
				{
					fzb.fp[1].height = Math.Abs(fzb.floors[1].zones[0].surfaces[0].vertex[0, 2] - fzb.floors[1].zones[0].surfaces[0].vertex[1, 2]);
					fzb.fp[1].ext = Math.Abs(fzb.floors[1].zones[0].surfaces[0].vertex[0, 1]);
					fzb.fp[1].length = Math.Abs(fzb.floors[1].zones[0].surfaces[3].vertex[2, 0] - fzb.floors[1].zones[0].surfaces[3].vertex[0, 0]);
					fzb.fp[1].width = Math.Abs(fzb.floors[1].zones[2].surfaces[3].vertex[0, 1] - fzb.floors[1].zones[2].surfaces[3].vertex[3, 1]);
					fzb.fp[1].windown[0] = fzb.floors[1].zones[0].surfaces[3].nwindows;
					fzb.fp[1].windown[1] = fzb.floors[1].zones[1].surfaces[3].nwindows;
					fzb.fp[1].windown[2] = fzb.floors[1].zones[2].surfaces[3].nwindows;
					fzb.fp[1].windown[3] = fzb.floors[1].zones[3].surfaces[3].nwindows;
					if (fzb.floors[1].zones[0].surfaces[3].nwindows > 0)
					{
						fzb.fp[1].windowheight[0] = Math.Abs(fzb.floors[1].zones[0].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[1].zones[0].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[1].windowwidth[0] = Math.Abs(fzb.floors[1].zones[0].surfaces[3].windows[0].vertex[3, 0] - fzb.floors[1].zones[0].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (fzb.floors[1].zones[1].surfaces[3].nwindows > 0)
					{
						fzb.fp[1].windowheight[1] = Math.Abs(fzb.floors[1].zones[1].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[1].zones[1].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[1].windowwidth[1] = Math.Abs(fzb.floors[1].zones[1].surfaces[3].windows[0].vertex[3, 0] - fzb.floors[1].zones[1].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (fzb.floors[1].zones[2].surfaces[3].nwindows > 0)
					{
						fzb.fp[1].windowheight[2] = Math.Abs(fzb.floors[1].zones[2].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[1].zones[2].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[1].windowwidth[2] = Math.Abs(fzb.floors[1].zones[2].surfaces[3].windows[0].vertex[0, 1] - fzb.floors[1].zones[2].surfaces[3].windows[0].vertex[3, 1]);
					}
					if (fzb.floors[1].zones[3].surfaces[3].nwindows > 0)
					{
						fzb.fp[1].windowheight[3] = Math.Abs(fzb.floors[1].zones[3].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[1].zones[3].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[1].windowwidth[3] = Math.Abs(fzb.floors[1].zones[3].surfaces[3].windows[0].vertex[0, 1] - fzb.floors[1].zones[3].surfaces[3].windows[0].vertex[3, 1]);
					}
				}
				// The third floor is measured into fp[2] the same way.
				if (fzb.nstories >= 3)
				{
					fzb.fp[2].height = Math.Abs(fzb.floors[2].zones[0].surfaces[0].vertex[0, 2] - fzb.floors[2].zones[0].surfaces[0].vertex[1, 2]);
					fzb.fp[2].ext = Math.Abs(fzb.floors[2].zones[0].surfaces[0].vertex[0, 1]);
					fzb.fp[2].length = Math.Abs(fzb.floors[2].zones[0].surfaces[3].vertex[2, 0] - fzb.floors[2].zones[0].surfaces[3].vertex[0, 0]);
					fzb.fp[2].width = Math.Abs(fzb.floors[2].zones[2].surfaces[3].vertex[0, 1] - fzb.floors[2].zones[2].surfaces[3].vertex[3, 1]);
					fzb.fp[2].windown[0] = fzb.floors[2].zones[0].surfaces[3].nwindows;
					fzb.fp[2].windown[1] = fzb.floors[2].zones[1].surfaces[3].nwindows;
					fzb.fp[2].windown[2] = fzb.floors[2].zones[2].surfaces[3].nwindows;
					fzb.fp[2].windown[3] = fzb.floors[2].zones[3].surfaces[3].nwindows;
					if (fzb.floors[2].zones[0].surfaces[3].nwindows > 0)
					{
						fzb.fp[2].windowheight[0] = Math.Abs(fzb.floors[2].zones[0].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[2].zones[0].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[2].windowwidth[0] = Math.Abs(fzb.floors[2].zones[0].surfaces[3].windows[0].vertex[3, 0] - fzb.floors[2].zones[0].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (fzb.floors[2].zones[1].surfaces[3].nwindows > 0)
					{
						fzb.fp[2].windowheight[1] = Math.Abs(fzb.floors[2].zones[1].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[2].zones[1].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[2].windowwidth[1] = Math.Abs(fzb.floors[2].zones[1].surfaces[3].windows[0].vertex[3, 0] - fzb.floors[2].zones[1].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (fzb.floors[2].zones[2].surfaces[3].nwindows > 0)
					{
						fzb.fp[2].windowheight[2] = Math.Abs(fzb.floors[2].zones[2].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[2].zones[2].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[2].windowwidth[2] = Math.Abs(fzb.floors[2].zones[2].surfaces[3].windows[0].vertex[0, 1] - fzb.floors[2].zones[2].surfaces[3].windows[0].vertex[3, 1]);
					}
					if (fzb.floors[2].zones[3].surfaces[3].nwindows > 0)
					{
						fzb.fp[2].windowheight[3] = Math.Abs(fzb.floors[2].zones[3].surfaces[3].windows[0].vertex[0, 2] - fzb.floors[2].zones[3].surfaces[3].windows[0].vertex[1, 2]);
						fzb.fp[2].windowwidth[3] = Math.Abs(fzb.floors[2].zones[3].surfaces[3].windows[0].vertex[0, 1] - fzb.floors[2].zones[3].surfaces[3].windows[0].vertex[3, 1]);
					}
				}
				//we have all the integer layout and the ground floor heights
				//compute the areas, volumes and exposed areas
				if (fzb.nstories == 1)
				{
					//do each of the 5 zones for the ground floor, then the basement and finally the plenum.
					int i = 5;
					// The ground floor is split into four perimeter strips of depth ext and a
					// core. With length 50, width 30 and ext 5, zones 0 and 1 get 45 × 5 = 225,
					// zones 2 and 3 get 25 × 5 = 125, and the core gets 40 × 20 = 800, summing to
					// 1500 = 50 × 30.
					zoneareas[1] = zoneareas[0] = (fzb.fp[0].length - fzb.fp[0].ext) * (fzb.fp[0].ext);
					zoneareas[2] = zoneareas[3] = (fzb.fp[0].width - fzb.fp[0].ext) * (fzb.fp[0].ext);
					zoneareas[4] = (fzb.fp[0].width - 2.0 * fzb.fp[0].ext) * (fzb.fp[0].length - 2.0 * fzb.fp[0].ext);
					// A perimeter zone's exterior area is its full side length times the storey
					// height, corners included. With height 3, zones 0 and 1 get 150 and zones 2
					// and 3 get 90, totalling 480, the whole wall area of the box; the core gets
					// 0.
					zoneextsurfareas[1] = zoneextsurfareas[0] = fzb.fp[0].length * fzb.fp[0].height;
					zoneextsurfareas[2] = zoneextsurfareas[3] = fzb.fp[0].width * fzb.fp[0].height;
					zoneextsurfareas[4] = 0;
					// Each volume is floor area times the ground-floor height.
					zonevolumes[0] = zonevolumes[1] = zoneareas[0] * fzb.fp[0].height;
					zonevolumes[2] = zonevolumes[3] = zoneareas[2] * fzb.fp[0].height;
					zonevolumes[4] = zoneareas[4] * fzb.fp[0].height;
					// When fzb.basementtrue is set, the basement takes the next slot, index 5
					// here. It covers the whole length × width footprint, has no exterior area,
					// and its volume uses bheight.
					if (fzb.basementtrue)
					{
						i++;
						zoneareas[i - 1] = fzb.fp[0].length * fzb.fp[0].width;
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = fzb.fp[0].bheight * zoneareas[i - 1];
					}
					// The plenum slot is index 5 without a basement and 6 with one. Only in this
					// one-storey case is zonenames at that slot replaced by the plenum's name,
					// taken from whichever holder is flagged; plenum wins when both flags are set.
					if (fzb.returnplenum)
					{
						i++;
						if (fzb.floors[0].plenum10flag)
							zonenames[i - 1] = fzb.floors[0].plenum10.zonename;
						if (fzb.floors[0].plenumflag)
							zonenames[i - 1] = fzb.floors[0].plenum.zonename;

						// Plenum exterior area is the footprint perimeter times pheight: 2 × (50 ×
						// 1.2 + 30 × 1.2) = 192 for a pheight of 1.2.
						zoneareas[i - 1] = fzb.fp[0].length * fzb.fp[0].width;
						zoneextsurfareas[i - 1] = 2 * (fzb.fp[0].length * fzb.fp[0].pheight + fzb.fp[0].width * fzb.fp[0].pheight);
						zonevolumes[i - 1] = fzb.fp[0].pheight * zoneareas[i - 1];
					}
				}
				else
				if (fzb.nstories == 2)
				{
					// Two storeys use ten zone slots, then the basement and plenums. Upper-floor
					// values are copied from the ground floor, so the fp[1] measurements do not
					// enter the areas.
					int i = 10;
					zoneareas[1] = zoneareas[0] = (fzb.fp[0].length - fzb.fp[0].ext) * (fzb.fp[0].ext);
					zoneareas[2] = zoneareas[3] = (fzb.fp[0].width - fzb.fp[0].ext) * (fzb.fp[0].ext);
					zoneareas[4] = (fzb.fp[0].width - 2.0 * fzb.fp[0].ext) * (fzb.fp[0].length - 2.0 * fzb.fp[0].ext);
					// Slots 5 to 9 mirror slots 0 to 4: perimeter 1 and 2 areas, then perimeter 3
					// and 4, then the core.
					zoneareas[5] = zoneareas[6] = zoneareas[0];
					zoneareas[7] = zoneareas[8] = zoneareas[2];
					zoneareas[9] = zoneareas[4];
					zoneextsurfareas[1] = zoneextsurfareas[0] = fzb.fp[0].length * fzb.fp[0].height;
					zoneextsurfareas[2] = zoneextsurfareas[3] = fzb.fp[0].width * fzb.fp[0].height;
					zoneextsurfareas[4] = 0;
					zonevolumes[0] = zonevolumes[1] = zoneareas[0] * fzb.fp[0].height;
					zonevolumes[2] = zonevolumes[3] = zoneareas[2] * fzb.fp[0].height;
					zonevolumes[4] = zoneareas[4] * fzb.fp[0].height;
					zoneextsurfareas[5] = zoneextsurfareas[6] = zoneextsurfareas[0];
					zoneextsurfareas[7] = zoneextsurfareas[8] = zoneextsurfareas[2];
					zoneextsurfareas[9] = zoneextsurfareas[4];
					zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
					zonevolumes[7] = zonevolumes[8] = zonevolumes[2];
					zonevolumes[9] = zonevolumes[4];
					// A basement, when flagged, sits at index 10, right after the two floors.
					if (fzb.basementtrue)
					{
						i++;
						zoneareas[i - 1] = fzb.fp[0].length * fzb.fp[0].width;
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = fzb.fp[0].bheight * zoneareas[i - 1];
					}
					if (fzb.returnplenum)
					{
						// Two plenum entries are written, one per floor, both sized from fp[0]:
						// indices 10 and 11 without a basement, or 11 and 12 with one.
						i = i + 2;
						zoneareas[i - 2] = zoneareas[i - 1] = fzb.fp[0].length * fzb.fp[0].width;
						zoneextsurfareas[i - 2] = zoneextsurfareas[i - 1] = 2 * (fzb.fp[0].length * fzb.fp[0].pheight + fzb.fp[0].width * fzb.fp[0].pheight);
						zonevolumes[i - 2] = zonevolumes[i - 1] = fzb.fp[0].pheight * zoneareas[i - 1];
					}
				}
				else
				if (fzb.nstories == 3)
				{
					// Three storeys use 15 zone slots, and the chained assignments copy the ground
					// values into 5–9 and 10–14.
					int i = 15;
					zoneareas[1] = zoneareas[0] = (fzb.fp[0].length - fzb.fp[0].ext) * (fzb.fp[0].ext);
					zoneareas[2] = zoneareas[3] = (fzb.fp[0].width - fzb.fp[0].ext) * (fzb.fp[0].ext);
					zoneareas[4] = (fzb.fp[0].width - 2.0 * fzb.fp[0].ext) * (fzb.fp[0].length - 2.0 * fzb.fp[0].ext);
					zoneareas[10] = zoneareas[11] = zoneareas[5] = zoneareas[6] = zoneareas[0];
					zoneareas[12] = zoneareas[13] = zoneareas[7] = zoneareas[8] = zoneareas[2];
					zoneareas[14] = zoneareas[9] = zoneareas[4];
					zoneextsurfareas[1] = zoneextsurfareas[0] = fzb.fp[0].length * fzb.fp[0].height;
					zoneextsurfareas[2] = zoneextsurfareas[3] = fzb.fp[0].width * fzb.fp[0].height;
					zoneextsurfareas[4] = 0;
					zoneextsurfareas[10] = zoneextsurfareas[11] = zoneextsurfareas[5] = zoneextsurfareas[6] = zoneextsurfareas[0];
					zoneextsurfareas[12] = zoneextsurfareas[13] = zoneextsurfareas[7] = zoneextsurfareas[8] = zoneextsurfareas[2];
					zoneextsurfareas[14] = zoneextsurfareas[9] = zoneextsurfareas[4];
					zonevolumes[0] = zonevolumes[1] = zoneareas[0] * fzb.fp[0].height;
					zonevolumes[2] = zonevolumes[3] = zoneareas[2] * fzb.fp[0].height;
					zonevolumes[4] = zoneareas[4] * fzb.fp[0].height;
					zonevolumes[10] = zonevolumes[11] = zonevolumes[5] = zonevolumes[6] = zonevolumes[0];
					zonevolumes[12] = zonevolumes[13] = zonevolumes[7] = zonevolumes[8] = zonevolumes[2];
					zonevolumes[14] = zonevolumes[9] = zonevolumes[4];
					if (fzb.basementtrue)
					{
						i = i + 1;
						zoneareas[i - 1] = fzb.fp[0].length * fzb.fp[0].width;
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = fzb.fp[0].bheight * zoneareas[i - 1];
					}
					if (fzb.returnplenum)
					{
						// Three plenum entries take indices 15–17, or 16–18 after a basement.
						i = i + 3;
						zoneareas[i - 3] = zoneareas[i - 2] = zoneareas[i - 1] = fzb.fp[0].length * fzb.fp[0].width;
						zoneextsurfareas[i - 3] = zoneextsurfareas[i - 2] = zoneextsurfareas[i - 1] = 2 * (fzb.fp[0].length * fzb.fp[0].pheight + fzb.fp[0].width * fzb.fp[0].pheight);
						zonevolumes[i - 3] = zonevolumes[i - 2] = zonevolumes[i - 1] = fzb.fp[0].pheight * zoneareas[nzones - 1];
					}
				}
			}
			else
			if (nzones > 1 && multizonemarker == 1 && zbg.zonetype == 2)
			{
				// The L-shape branch has the same flow as the five-zone one, with eight zones per
				// floor: Perimeter 1 to 6 in slots 0 to 5, "Core 1" in slot 6 and "Core 2" in slot
				// 7.
				bc.lsb.nstories = Convert.ToInt32(basicbuildingdata.nstoreys);
				if (bc.lsb.nstories >= 1)
				{//if there is that storey
					bc.lsb.fp[0] = new lshapefloorparms();
					bc.lsb.floors[0] = new Lshapefloorwithplenum();
				}
				if (bc.lsb.nstories >= 2)
				{
					bc.lsb.fp[1] = new lshapefloorparms();
					bc.lsb.floors[1] = new Lshapefloorwithplenum();
				}
				if (bc.lsb.nstories >= 3)
				{
					bc.lsb.fp[2] = new lshapefloorparms();
					bc.lsb.floors[2] = new Lshapefloorwithplenum();
				}
				for (int i = 0; i < nzones; ++i)
				{
					// Ground-floor tags are the same as in the five-zone branch, and placement
					// goes into bc.lsb.floors[0].
					if ((z[i].zonename.Contains("Level_1")) || (z[i].zonename.Contains("Level_Bottom")))
					{
						if (z[i].zonename.Contains("Perimeter 1"))
						{
							// Slot 0. Its surfaces[3] later gives length, by x span, and window
							// index 0, measured along x.
							bc.lsb.floors[0].zones[0] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[0].zonename)
								{
									bc.lsb.floors[0].zones[0].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[0].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[0].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[0].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[0].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[0].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[0].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[0].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[0].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 2"))
						{
							// Slot 1. Its surfaces[3] gives end1, as the y span of vertices 0 and
							// 3, and window index 1, measured along y.
							bc.lsb.floors[0].zones[1] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[1].zonename)
								{
									bc.lsb.floors[0].zones[1].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[1].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[1].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[1].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[1].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[1].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[1].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[1].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[1].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 3"))
						{
							// Slot 2, whose surfaces[3] gives window index 2, measured along x.
							bc.lsb.floors[0].zones[2] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[2].zonename)
								{
									bc.lsb.floors[0].zones[2].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[2].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[2].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[2].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[2].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[2].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[2].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[2].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[2].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 4"))
						{
							// Slot 3, whose surfaces[3] gives window index 3, measured along y.
							bc.lsb.floors[0].zones[3] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[3].zonename)
								{
									bc.lsb.floors[0].zones[3].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[3].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[3].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[3].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[3].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[3].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[3].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[3].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[3].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 5"))
						{
							// Slot 4. Its surfaces[3] gives end2, as the x span of vertices 0 and
							// 3, and window index 4, measured along x.
							bc.lsb.floors[0].zones[4] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[4].zonename)
								{
									bc.lsb.floors[0].zones[4].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[4].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[4].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[4].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[4].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[4].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[4].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[4].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[4].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 6"))
						{
							// Slot 5. Its surfaces[3] gives the floor width, by y span, and window
							// index 5, measured along y.
							bc.lsb.floors[0].zones[5] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[5].zonename)
								{
									bc.lsb.floors[0].zones[5].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[5].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[5].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[5].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[5].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[5].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[5].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[5].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[5].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// The cores are told apart by "Core 1" and "Core 2"; a zone named with
						// "Core" alone is not placed on this layout.
						if (z[i].zonename.Contains("Core 1"))
						{
							bc.lsb.floors[0].zones[6] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[6].zonename)
								{
									bc.lsb.floors[0].zones[6].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[6].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[6].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[6].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[6].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[6].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[6].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[6].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[6].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core 2"))
						{
							bc.lsb.floors[0].zones[7] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].zones[7].zonename)
								{
									bc.lsb.floors[0].zones[7].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].zones[7].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[0].zones[7].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[0].zones[7].surfaces[j].surfacename)
									{
										bc.lsb.floors[0].zones[7].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[0].zones[7].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[0].zones[7].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[0].zones[7].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[0].zones[7].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// The plenum buffer holds 25 surfaces. Exactly 22 surfaces fill plenum20
						// through equatezonetop20, exactly 15 fill plenum13 through
						// equatezonetop13, and any other count fills neither but still sets
						// returnplenum below.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[25];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							if (k == 22)
							{
								Equateclass eq = new Equateclass();
								bc.lsb.floors[0].plenum20 = eq.equatezonetop20(z[i]);
								for (int j = 0; j < k; ++j)
								{
									bc.lsb.floors[0].plenum20.surfaces[j] = s1[j];
									bc.lsb.floors[0].plenum20.nsurfaces = k;
								}
								bc.lsb.fp[0].pheight = Math.Abs(bc.lsb.floors[0].plenum20.surfaces[0].vertex[0, 2] - bc.lsb.floors[0].plenum20.surfaces[0].vertex[1, 2]);
								bc.lsb.floors[0].plenum20flag = true;
							}
							else
							if (k == 15)
							{
								// The 15-surface form stores its height in fp[0].pheight in the
								// same way and raises plenum13flag.
								Equateclass eq = new Equateclass();
								bc.lsb.floors[0].plenum13 = eq.equatezonetop13(z[i]);
								for (int j = 0; j < k; ++j)
								{
									bc.lsb.floors[0].plenum13.surfaces[j] = s1[j];
									bc.lsb.floors[0].plenum13.nsurfaces = k;
								}
								bc.lsb.fp[0].pheight = Math.Abs(bc.lsb.floors[0].plenum13.surfaces[0].vertex[0, 2] - bc.lsb.floors[0].plenum13.surfaces[0].vertex[1, 2]);
								bc.lsb.floors[0].plenum13flag = true;
							}
							// Like the five-zone branch, this copies pheight as it stands,
							// including when neither count matched.
							bc.lsb.floors[0].plenumheight = bc.lsb.fp[0].pheight;
							bc.lsb.returnplenum = true;
						}
					}
					// The second L-shape floor goes into floors[1], with the same slots and tags.
					if ((z[i].zonename.Contains("Level_2")) || (z[i].zonename.Contains("Level_Middle")))
					{
						if (z[i].zonename.Contains("Perimeter 1"))
						{
							bc.lsb.floors[1].zones[0] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[0].zonename)
								{
									bc.lsb.floors[1].zones[0].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[0].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[0].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[0].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[0].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[0].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[0].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[0].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[0].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 2"))
						{
							bc.lsb.floors[1].zones[1] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[1].zonename)
								{
									bc.lsb.floors[1].zones[1].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[1].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[1].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[1].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[1].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[1].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[1].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[1].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[1].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 3"))
						{
							bc.lsb.floors[1].zones[2] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[2].zonename)
								{
									bc.lsb.floors[1].zones[2].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[2].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[2].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[2].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[2].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[2].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[2].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[2].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[2].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 4"))
						{
							bc.lsb.floors[1].zones[3] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[3].zonename)
								{
									bc.lsb.floors[1].zones[3].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[3].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[3].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[3].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[3].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[3].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[3].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[3].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[3].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 5"))
						{
							bc.lsb.floors[1].zones[4] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[4].zonename)
								{
									bc.lsb.floors[1].zones[4].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[4].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[4].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[4].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[4].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[4].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[4].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[4].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[4].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 6"))
						{
							bc.lsb.floors[1].zones[5] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[5].zonename)
								{
									bc.lsb.floors[1].zones[5].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[5].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[5].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[5].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[5].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[5].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[5].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[5].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[5].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core 1"))
						{
							bc.lsb.floors[1].zones[6] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[6].zonename)
								{
									bc.lsb.floors[1].zones[6].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[6].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[6].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[6].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[6].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[6].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[6].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[6].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[6].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core 2"))
						{
							bc.lsb.floors[1].zones[7] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[1].zones[7].zonename)
								{
									bc.lsb.floors[1].zones[7].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[1].zones[7].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[1].zones[7].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[1].zones[7].surfaces[j].surfacename)
									{
										bc.lsb.floors[1].zones[7].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[1].zones[7].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[1].zones[7].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[1].zones[7].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[1].zones[7].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// The level-2 plenum follows the same 22-or-15 rule and writes
						// fp[1].pheight.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[25];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							if (k == 22)
							{
								Equateclass eq = new Equateclass();
								bc.lsb.floors[1].plenum20 = eq.equatezonetop20(z[i]);
								for (int j = 0; j < k; ++j)
								{
									bc.lsb.floors[1].plenum20.surfaces[j] = s1[j];
									bc.lsb.floors[1].plenum20.nsurfaces = k;
								}
								bc.lsb.fp[1].pheight = Math.Abs(bc.lsb.floors[1].plenum20.surfaces[0].vertex[0, 2] - bc.lsb.floors[1].plenum20.surfaces[0].vertex[1, 2]);
								bc.lsb.floors[1].plenum20flag = true;

							}
							else
							if (k == 15)
							{
								Equateclass eq = new Equateclass();
								bc.lsb.floors[1].plenum13 = eq.equatezonetop13(z[i]);
								for (int j = 0; j < k; ++j)
								{
									bc.lsb.floors[1].plenum13.surfaces[j] = s1[j];
									bc.lsb.floors[1].plenum13.nsurfaces = k;
								}
								bc.lsb.fp[1].pheight = Math.Abs(bc.lsb.floors[1].plenum13.surfaces[0].vertex[0, 2] - bc.lsb.floors[1].plenum13.surfaces[0].vertex[1, 2]);
								bc.lsb.floors[1].plenum13flag = true;
							}
							bc.lsb.floors[1].plenumheight = bc.lsb.fp[1].pheight;
							bc.lsb.returnplenum = true;
						}
					}
					// The third L-shape floor goes into floors[2], with the same slots and tags.
					if ((z[i].zonename.Contains("Level_3")) || (z[i].zonename.Contains("Level_Top")))
					{
						if (z[i].zonename.Contains("Perimeter 1"))
						{
							bc.lsb.floors[2].zones[0] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[0].zonename)
								{
									bc.lsb.floors[2].zones[0].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[0].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[0].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[0].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[0].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[0].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[0].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[0].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[0].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 2"))
						{
							bc.lsb.floors[2].zones[1] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[1].zonename)
								{
									bc.lsb.floors[2].zones[1].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[1].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[1].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[1].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[1].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[1].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[1].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[1].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[1].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 3"))
						{
							bc.lsb.floors[2].zones[2] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[2].zonename)
								{
									bc.lsb.floors[2].zones[2].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[2].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[2].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[2].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[2].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[2].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[2].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[2].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[2].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 4"))
						{
							bc.lsb.floors[2].zones[3] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[3].zonename)
								{
									bc.lsb.floors[2].zones[3].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[3].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[3].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[3].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[3].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[3].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[3].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[3].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[3].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 5"))
						{
							bc.lsb.floors[2].zones[4] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[4].zonename)
								{
									bc.lsb.floors[2].zones[4].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[4].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[4].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[4].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[4].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[4].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[4].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[4].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[4].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Perimeter 6"))
						{
							bc.lsb.floors[2].zones[5] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[5].zonename)
								{
									bc.lsb.floors[2].zones[5].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[5].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[5].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[5].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[5].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[5].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[5].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[5].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[5].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core 1"))
						{
							bc.lsb.floors[2].zones[6] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[6].zonename)
								{
									bc.lsb.floors[2].zones[6].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[6].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[6].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[6].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[6].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[6].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[6].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[6].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[6].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						if (z[i].zonename.Contains("Core 2"))
						{
							bc.lsb.floors[2].zones[7] = z[i];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[2].zones[7].zonename)
								{
									bc.lsb.floors[2].zones[7].surfaces[k] = s[j];
									++k;
									bc.lsb.floors[2].zones[7].nsurfaces = k;
								}
							for (int j = 0; j < bc.lsb.floors[2].zones[7].nsurfaces; ++j)
							{
								int surfacewindows = 0;
								for (int j1 = 0; j1 < wcounter; ++j1)
									if (w[j1].buildingsurfacename == bc.lsb.floors[2].zones[7].surfaces[j].surfacename)
									{
										bc.lsb.floors[2].zones[7].surfaces[j].windows[surfacewindows] = w[j1];
										++surfacewindows;
										bc.lsb.floors[2].zones[7].surfaces[j].nwindows = surfacewindows;
									}
								for (int k1 = 0; k1 < bc.lsb.floors[2].zones[7].surfaces[j].nwindows; ++k1)
									for (int k2 = 0; k2 < shadingcounter; ++k2)
										if (shadingcontrols[k2].name == bc.lsb.floors[2].zones[7].surfaces[j].windows[k1].shadingcontrol)
											bc.lsb.floors[2].zones[7].surfaces[j].shadingcontrols[k1] = shadingcontrols[k2];
							}
						}
						// The level-3 plenum has the same 25-slot buffer and the same 22-or-15
						// choice, writing fp[2].pheight.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[25];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							if (k == 22)
							{
								Equateclass eq = new Equateclass();
								bc.lsb.floors[2].plenum20 = eq.equatezonetop20(z[i]);
								for (int j = 0; j < k; ++j)
								{
									bc.lsb.floors[2].plenum20.surfaces[j] = s1[j];
									bc.lsb.floors[2].plenum20.nsurfaces = k;
								}
								bc.lsb.fp[2].pheight = Math.Abs(bc.lsb.floors[2].plenum20.surfaces[0].vertex[0, 2] - bc.lsb.floors[2].plenum20.surfaces[0].vertex[1, 2]);
								bc.lsb.floors[2].plenum20flag = true;
							}
							else
							if (k == 15)
							{
								Equateclass eq = new Equateclass();
								bc.lsb.floors[2].plenum13 = eq.equatezonetop13(z[i]);
								for (int j = 0; j < k; ++j)
								{
									bc.lsb.floors[2].plenum13.surfaces[j] = s1[j];
									bc.lsb.floors[2].plenum13.nsurfaces = k;
								}
								bc.lsb.fp[2].pheight = Math.Abs(bc.lsb.floors[2].plenum13.surfaces[0].vertex[0, 2] - bc.lsb.floors[2].plenum13.surfaces[0].vertex[1, 2]);
								bc.lsb.floors[2].plenum13flag = true;
							}
						}
					}
					if (basement)
						if (z[i].zonename.Contains("Basement level"))
						{
							Equateclass eq = new Equateclass();
							bc.lsb.floors[0].bsmt = eq.equatetolbasement(z[i]);
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == bc.lsb.floors[0].bsmt.zonename)
								{
									bc.lsb.floors[0].bsmt.surfaces[k] = s[j];
									++k;
									bc.lsb.floors[0].bsmt.nsurfaces = k;
								}
							bc.lsb.floors[0].basementheight = Math.Abs(bc.lsb.floors[0].bsmt.surfaces[0].vertex[0, 2] - bc.lsb.floors[0].bsmt.surfaces[0].vertex[1, 2]);
							bc.lsb.basmenttrue = true;
							bc.lsb.fp[0].bheight = bc.lsb.floors[0].basementheight;
							bc.lsb.floors[0].basementflag = true;
						}
				}//for loop of number of nzones
				// Measurement runs once for each storey below nstories, and slots 0 to 5 must all
				// be filled on every such floor.
				for (int i = 0; i < bc.lsb.nstories; ++i)
				{
					// Height and ext use the same positions as the five-zone branch, so ext again
					// assumes a footprint edge on y = 0.
					bc.lsb.fp[i].height = Math.Abs(bc.lsb.floors[i].zones[0].surfaces[0].vertex[0, 2] - bc.lsb.floors[i].zones[0].surfaces[0].vertex[1, 2]);
					bc.lsb.fp[i].ext = Math.Abs(bc.lsb.floors[i].zones[0].surfaces[0].vertex[0, 1]);
					// Length comes from zones[0], and width from the y span of
					// zones[5].surfaces[3].
					bc.lsb.fp[i].length = Math.Abs(bc.lsb.floors[i].zones[0].surfaces[3].vertex[2, 0] - bc.lsb.floors[i].zones[0].surfaces[3].vertex[0, 0]);
					bc.lsb.fp[i].width = Math.Abs(bc.lsb.floors[i].zones[5].surfaces[3].vertex[0, 1] - bc.lsb.floors[i].zones[5].surfaces[3].vertex[3, 1]);
					// end1 and end2 are the two extra lengths the area formulas use to cut the L
					// from its bounding rectangle of length × width.
					bc.lsb.fp[i].end1 = Math.Abs(bc.lsb.floors[i].zones[1].surfaces[3].vertex[0, 1] - bc.lsb.floors[i].zones[1].surfaces[3].vertex[3, 1]);
					bc.lsb.fp[i].end2 = Math.Abs(bc.lsb.floors[i].zones[4].surfaces[3].vertex[0, 0] - bc.lsb.floors[i].zones[4].surfaces[3].vertex[3, 0]);
					// Window counts are taken for the six perimeter zones; the cores' windows are
					// not counted.
					for (int j = 0; j < 6; ++j)
						bc.lsb.fp[i].windown[j] = bc.lsb.floors[i].zones[j].surfaces[3].nwindows;
					// Only the first window is measured. Zones 0, 2 and 4 take width along x, and
					// zones 1, 3 and 5 along y.
					if (bc.lsb.floors[i].zones[0].surfaces[3].nwindows > 0)
					{
						bc.lsb.fp[i].windowheight[0] = Math.Abs(bc.lsb.floors[i].zones[0].surfaces[3].windows[0].vertex[0, 2] - bc.lsb.floors[i].zones[0].surfaces[3].windows[0].vertex[1, 2]);
						bc.lsb.fp[i].windowwidth[0] = Math.Abs(bc.lsb.floors[i].zones[0].surfaces[3].windows[0].vertex[3, 0] - bc.lsb.floors[i].zones[0].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (bc.lsb.floors[i].zones[1].surfaces[3].nwindows > 0)
					{
						bc.lsb.fp[i].windowheight[1] = Math.Abs(bc.lsb.floors[i].zones[1].surfaces[3].windows[0].vertex[0, 2] - bc.lsb.floors[i].zones[1].surfaces[3].windows[0].vertex[1, 2]);
						bc.lsb.fp[i].windowwidth[1] = Math.Abs(bc.lsb.floors[i].zones[1].surfaces[3].windows[0].vertex[3, 1] - bc.lsb.floors[i].zones[1].surfaces[3].windows[0].vertex[0, 1]);
					}
					if (bc.lsb.floors[i].zones[2].surfaces[3].nwindows > 0)
					{
						bc.lsb.fp[i].windowheight[2] = Math.Abs(bc.lsb.floors[i].zones[2].surfaces[3].windows[0].vertex[0, 2] - bc.lsb.floors[i].zones[2].surfaces[3].windows[0].vertex[1, 2]);
						bc.lsb.fp[i].windowwidth[2] = Math.Abs(bc.lsb.floors[i].zones[2].surfaces[3].windows[0].vertex[0, 0] - bc.lsb.floors[i].zones[2].surfaces[3].windows[0].vertex[3, 0]);
					}
					if (bc.lsb.floors[i].zones[3].surfaces[3].nwindows > 0)
					{
						bc.lsb.fp[i].windowheight[3] = Math.Abs(bc.lsb.floors[i].zones[3].surfaces[3].windows[0].vertex[0, 2] - bc.lsb.floors[i].zones[3].surfaces[3].windows[0].vertex[1, 2]);
						bc.lsb.fp[i].windowwidth[3] = Math.Abs(bc.lsb.floors[i].zones[3].surfaces[3].windows[0].vertex[0, 1] - bc.lsb.floors[i].zones[3].surfaces[3].windows[0].vertex[3, 1]);
					}
					if (bc.lsb.floors[i].zones[4].surfaces[3].nwindows > 0)
					{
						bc.lsb.fp[i].windowheight[4] = Math.Abs(bc.lsb.floors[i].zones[4].surfaces[3].windows[0].vertex[0, 2] - bc.lsb.floors[i].zones[4].surfaces[3].windows[0].vertex[1, 2]);
						bc.lsb.fp[i].windowwidth[4] = Math.Abs(bc.lsb.floors[i].zones[4].surfaces[3].windows[0].vertex[0, 0] - bc.lsb.floors[i].zones[4].surfaces[3].windows[0].vertex[3, 0]);
					}
					if (bc.lsb.floors[i].zones[5].surfaces[3].nwindows > 0)
					{
						bc.lsb.fp[i].windowheight[5] = Math.Abs(bc.lsb.floors[i].zones[5].surfaces[3].windows[0].vertex[0, 2] - bc.lsb.floors[i].zones[5].surfaces[3].windows[0].vertex[1, 2]);
						bc.lsb.fp[i].windowwidth[5] = Math.Abs(bc.lsb.floors[i].zones[5].surfaces[3].windows[0].vertex[0, 1] - bc.lsb.floors[i].zones[5].surfaces[3].windows[0].vertex[3, 1]);
					}
				}
				//we have all the integer layout and the ground floor heights
				//compute the areas, volumes and exposed areas
				if (bc.lsb.nstories == 1)
				{
					// i counts the slots used so far: eight zones, then the basement and plenum
					// when flagged.
					int i = 8;
					//do each of the 8 zones for the ground floor, then the basement and finally the plenum.
					zoneareas[0] = (bc.lsb.fp[0].length - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					// The perimeter strips have depth ext along each of the six faces. With length
					// 40, width 30, end1 15, end2 20 and ext 5, they are 175, 50, 100, 75, 75 and
					// 125, which is 600 in total.
					zoneareas[1] = (bc.lsb.fp[0].end1 - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[2] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * bc.lsb.fp[0].ext;
					zoneareas[3] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * bc.lsb.fp[0].ext;
					zoneareas[4] = (bc.lsb.fp[0].end2 - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[5] = (bc.lsb.fp[0].width - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					// The square where the two wings meet is split in half between the two cores.
					// In the example, (20 − 10) × (15 − 10) / 2 = 25, so core 6 is 20 × 5 + 25 =
					// 125 and core 7 is 15 × 10 + 25 = 175. With the strips that gives 900 = 40 ×
					// 30 − 15 × 20, the L footprint.
					double core = (bc.lsb.fp[0].end2 - 2 * bc.lsb.fp[0].ext) * (bc.lsb.fp[0].end1 - 2 * bc.lsb.fp[0].ext) / 2;
					zoneareas[6] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * (bc.lsb.fp[0].end1 - 2 * bc.lsb.fp[0].ext) + core;
					zoneareas[7] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].end2 - 2 * bc.lsb.fp[0].ext) + core;
					// Each perimeter zone's exterior area is its outer face length times height.
					// With height 3 in the example that gives 120, 45, 60, 45, 60 and 90,
					// totalling 420 = 3 × 2 × (40 + 30), because an L has the same perimeter as
					// its bounding rectangle.
					zoneextsurfareas[0] = bc.lsb.fp[0].length * bc.lsb.fp[0].height;
					zoneextsurfareas[1] = bc.lsb.fp[0].end1 * bc.lsb.fp[0].height;
					zoneextsurfareas[2] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * bc.lsb.fp[0].height;
					zoneextsurfareas[3] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * bc.lsb.fp[0].height;
					zoneextsurfareas[4] = bc.lsb.fp[0].end2 * bc.lsb.fp[0].height;
					zoneextsurfareas[5] = bc.lsb.fp[0].width * bc.lsb.fp[0].height;
					// The cores get no exterior area. Slot 8 is zeroed too, and a basement or
					// plenum entry written below may overwrite it.
					zoneextsurfareas[6] = 0;
					zoneextsurfareas[7] = 0;
					zoneextsurfareas[8] = 0;
					for (int j = 0; j < 8; ++j)
						zonevolumes[j] = zoneareas[j] * bc.lsb.fp[0].height;
					if (bc.lsb.basmenttrue)
					{
						i = i + 1;
						// The basement covers the L footprint: length × width minus the cut-out
						// (width − end1) × (length − end2), which is 900 in the example.
						zoneareas[i - 1] = bc.lsb.fp[0].length * bc.lsb.fp[0].width - (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].length - bc.lsb.fp[0].end2);
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = bc.lsb.fp[0].bheight * zoneareas[i - 1];
					}
					if (bc.lsb.returnplenum)
					{
						i = i + 1;
						zoneareas[i - 1] = bc.lsb.fp[0].length * bc.lsb.fp[0].width - (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].length - bc.lsb.fp[0].end2);
						// Plenum exterior area uses the bounding-rectangle perimeter, which equals
						// the L's perimeter: 2 × (40 + 30) × 1.0 = 140 for a pheight of 1.0.
						zoneextsurfareas[i - 1] = 2.0 * (bc.lsb.fp[0].length + bc.lsb.fp[0].width) * bc.lsb.fp[0].pheight;
						zonevolumes[i - 1] = bc.lsb.fp[0].pheight * zoneareas[i - 1];
					}
				}
				else
				if (bc.lsb.nstories == 2)
				{
					// Two storeys use sixteen zone slots. The copy loop below overwrites slot 8's
					// zero with zone 0's value.
					int i = 16;
					//do each of the 8 zones for the ground floor, then the basement and finally the plenum.
					zoneareas[0] = (bc.lsb.fp[0].length - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[1] = (bc.lsb.fp[0].end1 - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[2] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * bc.lsb.fp[0].ext;
					zoneareas[3] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * bc.lsb.fp[0].ext;
					zoneareas[4] = (bc.lsb.fp[0].end2 - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[5] = (bc.lsb.fp[0].width - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					double core = (bc.lsb.fp[0].end2 - 2 * bc.lsb.fp[0].ext) * (bc.lsb.fp[0].end1 - 2 * bc.lsb.fp[0].ext) / 2;
					zoneareas[6] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * (bc.lsb.fp[0].end1 - 2 * bc.lsb.fp[0].ext) + core;
					zoneareas[7] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].end2 - 2 * bc.lsb.fp[0].ext) + core;
					zoneextsurfareas[0] = bc.lsb.fp[0].length * bc.lsb.fp[0].height;
					zoneextsurfareas[1] = bc.lsb.fp[0].end1 * bc.lsb.fp[0].height;
					zoneextsurfareas[2] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * bc.lsb.fp[0].height;
					zoneextsurfareas[3] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * bc.lsb.fp[0].height;
					zoneextsurfareas[4] = bc.lsb.fp[0].end2 * bc.lsb.fp[0].height;
					zoneextsurfareas[5] = bc.lsb.fp[0].width * bc.lsb.fp[0].height;
					zoneextsurfareas[6] = 0;
					zoneextsurfareas[7] = 0;
					zoneextsurfareas[8] = 0;
					for (int j = 0; j < 8; ++j)
						zonevolumes[j] = zoneareas[j] * bc.lsb.fp[0].height;
					// Slots 8 to 15 repeat the ground floor's eight values, so fp[1] does not
					// enter the areas.
					for (int j = 8; j < 16; ++j)
					{
						zoneareas[j] = zoneareas[j - 8];
						zoneextsurfareas[j] = zoneextsurfareas[j - 8];
						zonevolumes[j] = zonevolumes[j - 8];
					}
					if (bc.lsb.basmenttrue)
					{
						i = i + 1;
						zoneareas[i - 1] = bc.lsb.fp[0].length * bc.lsb.fp[0].width - (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].length - bc.lsb.fp[0].end2);
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = bc.lsb.fp[0].bheight * zoneareas[i - 1];
					}
					if (bc.lsb.returnplenum)
					{
						// Two plenum entries of equal size are written, at 16 and 17, or at 17 and
						// 18 after a basement.
						i = i + 2;
						zoneareas[i - 2] = bc.lsb.fp[0].length * bc.lsb.fp[0].width - (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].length - bc.lsb.fp[0].end2);
						zoneextsurfareas[i - 2] = 2.0 * (bc.lsb.fp[0].length + bc.lsb.fp[0].width) * bc.lsb.fp[0].pheight;
						zonevolumes[i - 2] = bc.lsb.fp[0].pheight * zoneareas[i - 2];
						zoneareas[i - 1] = zoneareas[i - 2];
						zoneextsurfareas[i - 1] = zoneextsurfareas[i - 2];
						zonevolumes[i - 1] = zonevolumes[i - 2];
					}
				}
				else
				if (bc.lsb.nstories >= 3)
				{
					// Any storey count of three or more is sized as three floors, 24 zone slots.
					int i = 24;
					//do each of the 8 zones for the ground floor, then the basement and finally the plenum.
					zoneareas[0] = (bc.lsb.fp[0].length - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[1] = (bc.lsb.fp[0].end1 - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[2] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * bc.lsb.fp[0].ext;
					zoneareas[3] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * bc.lsb.fp[0].ext;
					zoneareas[4] = (bc.lsb.fp[0].end2 - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					zoneareas[5] = (bc.lsb.fp[0].width - bc.lsb.fp[0].ext) * bc.lsb.fp[0].ext;
					double core = (bc.lsb.fp[0].end2 - 2 * bc.lsb.fp[0].ext) * (bc.lsb.fp[0].end1 - 2 * bc.lsb.fp[0].ext) / 2;
					zoneareas[6] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * (bc.lsb.fp[0].end1 - 2 * bc.lsb.fp[0].ext) + core;
					zoneareas[7] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].end2 - 2 * bc.lsb.fp[0].ext) + core;
					zoneextsurfareas[0] = bc.lsb.fp[0].length * bc.lsb.fp[0].height;
					zoneextsurfareas[1] = bc.lsb.fp[0].end1 * bc.lsb.fp[0].height;
					zoneextsurfareas[2] = (bc.lsb.fp[0].length - bc.lsb.fp[0].end2) * bc.lsb.fp[0].height;
					zoneextsurfareas[3] = (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * bc.lsb.fp[0].height;
					zoneextsurfareas[4] = bc.lsb.fp[0].end2 * bc.lsb.fp[0].height;
					zoneextsurfareas[5] = bc.lsb.fp[0].width * bc.lsb.fp[0].height;
					zoneextsurfareas[6] = 0;
					zoneextsurfareas[7] = 0;
					zoneextsurfareas[8] = 0;
					for (int j = 0; j < 8; ++j)
						zonevolumes[j] = zoneareas[j] * bc.lsb.fp[0].height;
					for (int j = 8; j < 16; ++j)
					{
						zoneareas[j] = zoneareas[j - 8];
						zoneextsurfareas[j] = zoneextsurfareas[j - 8];
						zonevolumes[j] = zonevolumes[j - 8];
					}
					// The third floor, in slots 16 to 23, copies the ground floor again.
					for (int j = 16; j < 24; ++j)
					{
						zoneareas[j] = zoneareas[j - 16];
						zoneextsurfareas[j] = zoneextsurfareas[j - 16];
						zonevolumes[j] = zonevolumes[j - 16];
					}
					if (bc.lsb.basmenttrue)
					{
						i = i + 1;
						zoneareas[i - 1] = bc.lsb.fp[0].length * bc.lsb.fp[0].width - (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].length - bc.lsb.fp[0].end2);
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = bc.lsb.fp[0].bheight * zoneareas[i - 1];
					}
					if (bc.lsb.returnplenum)
					{
						// Three equal plenum entries follow the zones and the optional basement.
						i = i + 3;
						zoneareas[i - 3] = bc.lsb.fp[0].length * bc.lsb.fp[0].width - (bc.lsb.fp[0].width - bc.lsb.fp[0].end1) * (bc.lsb.fp[0].length - bc.lsb.fp[0].end2);
						zoneextsurfareas[i - 3] = 2.0 * (bc.lsb.fp[0].length + bc.lsb.fp[0].width) * bc.lsb.fp[0].pheight;
						zonevolumes[i - 3] = bc.lsb.fp[0].pheight * zoneareas[i - 3];
						zoneareas[i - 1] = zoneareas[i - 2] = zoneareas[i - 3];
						zoneextsurfareas[i - 1] = zoneextsurfareas[i - 2] = zoneextsurfareas[i - 3];
						zonevolumes[i - 1] = zonevolumes[i - 2] = zonevolumes[i - 3];
					}
				}
			}
			else
			if (nzones > 1 && multizonemarker == 1 && zbg.zonetype == 3)
			{
				// The T-shape branch has ten zones per floor. Each zone's level is decided first,
				// and its slot is then found by searching its name.
				bc.tsb.nstories = Convert.ToInt32(basicbuildingdata.nstoreys);
				if (bc.tsb.nstories >= 1)
				{//if there is that storey
					bc.tsb.fp[0] = new tshapefloorparms();
					bc.tsb.floors[0] = new Tshapefloorwithplenum();
				}
				if (bc.tsb.nstories >= 2)
				{
					bc.tsb.fp[1] = new tshapefloorparms();
					bc.tsb.floors[1] = new Tshapefloorwithplenum();
				}
				if (bc.tsb.nstories >= 3)
				{
					bc.tsb.fp[2] = new tshapefloorparms();
					bc.tsb.floors[2] = new Tshapefloorwithplenum();
				}
				// The order of zname fixes the slot numbers: Perimeter 1 to 8 in slots 0 to 7, and
				// Core 1 and Core 2 in slots 8 and 9. All ten names are tested, so a name
				// containing two of them would be placed in both slots.
				string[] zname = new string[10];
				zname[0] = "Perimeter 1";
				zname[1] = "Perimeter 2";
				zname[2] = "Perimeter 3";
				zname[3] = "Perimeter 4";
				zname[4] = "Perimeter 5";
				zname[5] = "Perimeter 6";
				zname[6] = "Perimeter 7";
				zname[7] = "Perimeter 8";
				zname[8] = "Core 1";
				zname[9] = "Core 2";
				for (int i = 0; i < nzones; ++i)
				{
					// A zone with no level tag stays at level 0 and is handled as ground floor.
					// "Basement level" gives 4, which routes the zone away from floor placement.
					int zlevel = 0;
					if ((z[i].zonename.Contains("Level_1")) || (z[i].zonename.Contains("Level_Bottom")))
						zlevel = 0;
					else
					if ((z[i].zonename.Contains("Level_2")) || (z[i].zonename.Contains("Level_Middle")))
						zlevel = 1;
					else
					if ((z[i].zonename.Contains("Level_3")) || (z[i].zonename.Contains("Level_Top")))
						zlevel = 2;
					else
					if (z[i].zonename.Contains("Basement level"))
						zlevel = 4;
					// Levels 0 to 2 index floors directly, so floors[zlevel] must have been
					// created for the storey count read from the building data.
					if (zlevel == 0 || zlevel == 1 || zlevel == 2)
					{
						for (int j = 0; j < 10; ++j)
							if (z[i].zonename.Contains(zname[j]))
							{
								// The matched zone fills slot j, and its surfaces, windows and
								// shading controls are linked as in the other layouts.
								bc.tsb.floors[zlevel].zones[j] = z[i];
								int k = 0;
								for (int j1 = 0; j1 < scounter; ++j1)
									if (s[j1].zonename == bc.tsb.floors[zlevel].zones[j].zonename)
									{
										bc.tsb.floors[zlevel].zones[j].surfaces[k] = s[j1];
										++k;
										bc.tsb.floors[zlevel].zones[j].nsurfaces = k;
									}
								for (int j1 = 0; j1 < bc.tsb.floors[zlevel].zones[j].nsurfaces; ++j1)
								{
									int surfacewindows = 0;
									for (int j2 = 0; j2 < wcounter; ++j2)
										if (w[j2].buildingsurfacename == bc.tsb.floors[zlevel].zones[j].surfaces[j1].surfacename)
										{
											bc.tsb.floors[zlevel].zones[j].surfaces[j1].windows[surfacewindows] = w[j2];
											++surfacewindows;
											bc.tsb.floors[zlevel].zones[j].surfaces[j1].nwindows = surfacewindows;
										}
									for (int k1 = 0; k1 < bc.tsb.floors[zlevel].zones[j].surfaces[j1].nwindows; ++k1)
										for (int k2 = 0; k2 < shadingcounter; ++k2)
											if (shadingcontrols[k2].name == bc.tsb.floors[zlevel].zones[j].surfaces[j1].windows[k1].shadingcontrol)
												bc.tsb.floors[zlevel].zones[j].surfaces[j1].shadingcontrols[k1] = shadingcontrols[k2];
								}
							}
						// Plenum surfaces go into a 30-slot buffer. Unlike the other layouts, any
						// count is stored through equatezonetoabsplenum: 28 surfaces raise
						// plenumflag1, 19 raise plenumflag2, and other counts raise neither, while
						// returnplenum is set in every case.
						if (z[i].zonename.Contains("Plenum"))
						{
							EPBuildingSurface_Detailed[] s1 = new EPBuildingSurface_Detailed[30];
							int k = 0;
							for (int j = 0; j < scounter; ++j)
								if (s[j].zonename == z[i].zonename)
								{
									s1[k] = s[j];
									++k;
								}
							Equateclass eq = new Equateclass();
							bc.tsb.floors[zlevel].plenum = eq.equatezonetoabsplenum(z[i]);
							for (int j = 0; j < k; ++j)
							{
								bc.tsb.floors[zlevel].plenum.surfaces[j] = s1[j];
								bc.tsb.floors[zlevel].plenum.nsurfaces = k;
							}
							// pheight is the z distance of vertices 0 and 1 of the plenum's first
							// surface, stored per level.
							bc.tsb.fp[zlevel].pheight = Math.Abs(bc.tsb.floors[zlevel].plenum.surfaces[0].vertex[0, 2] - bc.tsb.floors[zlevel].plenum.surfaces[0].vertex[1, 2]);
							if (k == 28)
								bc.tsb.floors[zlevel].plenumflag1 = true;
							if (k == 19)
								bc.tsb.floors[zlevel].plenumflag2 = true;
							bc.tsb.returnplenum = true;
						}
					}
					else
					if (zlevel == 4)
						if (basement)
							if (z[i].zonename.Contains("Basement level"))
							{
								Equateclass eq = new Equateclass();
								bc.tsb.floors[0].bsmt = eq.equatezonetoabsbasement(z[i]);
								int k = 0;
								for (int j = 0; j < scounter; ++j)
									if (s[j].zonename == bc.tsb.floors[0].bsmt.zonename)
									{
										bc.tsb.floors[0].bsmt.surfaces[k] = s[j];
										++k;
										bc.tsb.floors[0].bsmt.nsurfaces = k;
									}
								bc.tsb.floors[0].basementheight = Math.Abs(bc.tsb.floors[0].bsmt.surfaces[0].vertex[0, 2] - bc.tsb.floors[0].bsmt.surfaces[0].vertex[1, 2]);
								bc.tsb.basementtrue = true;
								bc.tsb.fp[0].bheight = bc.tsb.floors[0].basementheight;
								bc.tsb.floors[0].basementflag = true;
							}
				}//for loop of number of nzones
				// z1 caps the storey count at three: 5 gives 3, and 0 or less gives 0, in which
				// case no dimensions or areas are computed.
				int z1 = 0;
				if (bc.tsb.nstories >= 1)
					z1 = 1;
				if (bc.tsb.nstories >= 2)
					z1 = 2;
				if (bc.tsb.nstories >= 3)
					z1 = 3;
				for (int i = 0; i < z1; ++i)
				{
					// Height and ext use the same positions as the other layouts.
					bc.tsb.fp[i].height = Math.Abs(bc.tsb.floors[i].zones[0].surfaces[0].vertex[0, 2] - bc.tsb.floors[i].zones[0].surfaces[0].vertex[1, 2]);
					bc.tsb.fp[i].ext = Math.Abs(bc.tsb.floors[i].zones[0].surfaces[0].vertex[0, 1]);
					// Length is the x span of zones[4].surfaces[3], end1 the x span of
					// zones[0].surfaces[3], end2 the y span of zones[3].surfaces[3], and offset
					// the x span of zones[6].surfaces[3].
					bc.tsb.fp[i].length = Math.Abs(bc.tsb.floors[i].zones[4].surfaces[3].vertex[2, 0] - bc.tsb.floors[i].zones[4].surfaces[3].vertex[0, 0]);
					bc.tsb.fp[i].end1 = Math.Abs(bc.tsb.floors[i].zones[0].surfaces[3].vertex[0, 0] - bc.tsb.floors[i].zones[0].surfaces[3].vertex[3, 0]);
					bc.tsb.fp[i].end2 = Math.Abs(bc.tsb.floors[i].zones[3].surfaces[3].vertex[0, 1] - bc.tsb.floors[i].zones[3].surfaces[3].vertex[3, 1]);
					bc.tsb.fp[i].offset = Math.Abs(bc.tsb.floors[i].zones[6].surfaces[3].vertex[0, 0] - bc.tsb.floors[i].zones[6].surfaces[3].vertex[3, 0]);
					// Width is the y span of zones[3].surfaces[1] plus end2; spans of 12 and 8
					// give a width of 20.
					double core = Math.Abs(bc.tsb.floors[i].zones[3].surfaces[1].vertex[0, 1] - bc.tsb.floors[i].zones[3].surfaces[1].vertex[3, 1]);
					bc.tsb.fp[i].width = core + bc.tsb.fp[i].end2;
					// The window-count loop is bounded by the floor's own nperimeterzones rather
					// than a fixed number.
					for (int j = 0; j < bc.tsb.floors[i].nperimeterzones; ++j)
						bc.tsb.fp[i].windown[j] = bc.tsb.floors[i].zones[j].surfaces[3].nwindows;
					// Only the first window is measured. Zones 0, 2, 4 and 6 take width along x,
					// and zones 1, 3, 5 and 7 along y.
					if (bc.tsb.floors[i].zones[0].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[0] = Math.Abs(bc.tsb.floors[i].zones[0].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[0].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[0] = Math.Abs(bc.tsb.floors[i].zones[0].surfaces[3].windows[0].vertex[3, 0] - bc.tsb.floors[i].zones[0].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (bc.tsb.floors[i].zones[1].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[1] = Math.Abs(bc.tsb.floors[i].zones[1].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[1].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[1] = Math.Abs(bc.tsb.floors[i].zones[1].surfaces[3].windows[0].vertex[3, 1] - bc.tsb.floors[i].zones[1].surfaces[3].windows[0].vertex[0, 1]);
					}
					if (bc.tsb.floors[i].zones[2].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[2] = Math.Abs(bc.tsb.floors[i].zones[2].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[2].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[2] = Math.Abs(bc.tsb.floors[i].zones[2].surfaces[3].windows[0].vertex[3, 0] - bc.tsb.floors[i].zones[2].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (bc.tsb.floors[i].zones[3].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[3] = Math.Abs(bc.tsb.floors[i].zones[3].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[3].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[3] = Math.Abs(bc.tsb.floors[i].zones[3].surfaces[3].windows[0].vertex[3, 1] - bc.tsb.floors[i].zones[3].surfaces[3].windows[0].vertex[0, 1]);
					}
					if (bc.tsb.floors[i].zones[4].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[4] = Math.Abs(bc.tsb.floors[i].zones[4].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[4].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[4] = Math.Abs(bc.tsb.floors[i].zones[4].surfaces[3].windows[0].vertex[3, 0] - bc.tsb.floors[i].zones[4].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (bc.tsb.floors[i].zones[5].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[5] = Math.Abs(bc.tsb.floors[i].zones[5].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[5].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[5] = Math.Abs(bc.tsb.floors[i].zones[5].surfaces[3].windows[0].vertex[3, 1] - bc.tsb.floors[i].zones[5].surfaces[3].windows[0].vertex[0, 1]);
					}
					if (bc.tsb.floors[i].zones[6].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[6] = Math.Abs(bc.tsb.floors[i].zones[6].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[6].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[6]  = Math.Abs(bc.tsb.floors[i].zones[6].surfaces[3].windows[0].vertex[3, 0] - bc.tsb.floors[i].zones[6].surfaces[3].windows[0].vertex[0, 0]);
					}
					if (bc.tsb.floors[i].zones[7].surfaces[3].nwindows > 0)
					{
						bc.tsb.fp[i].windowheight[7] = Math.Abs(bc.tsb.floors[i].zones[7].surfaces[3].windows[0].vertex[0, 2] - bc.tsb.floors[i].zones[7].surfaces[3].windows[0].vertex[1, 2]);
						bc.tsb.fp[i].windowwidth[7]  = Math.Abs(bc.tsb.floors[i].zones[7].surfaces[3].windows[0].vertex[3, 1] - bc.tsb.floors[i].zones[7].surfaces[3].windows[0].vertex[0, 1]);
					}
				}//for all zones
				//we have all the integer layout and the ground floor heights
				//compute the areas, volumes and exposed areas
				computeareas ca = new computeareas();
				// The area formulas live in computeareas and take only the ground-floor parameters
				// fp[0]. The arrays created here are replaced by whatever those calls return.
				double [] za = new double[10];
				double [] zea = new double[10];
				double []bsmt = new double[2];
				za = ca.computetshapeareas(bc.tsb.fp[0]);
				zea = ca.computeextsurfaceareas(bc.tsb.fp[0]);
				// bsmt[0] serves as the footprint area for both the basement and the plenum
				// entries, and bsmt[1] as the plenum's exterior area.
				bsmt = ca.bsmtareas(bc.tsb.fp[0]);
				// One floor: ten zone slots, then the basement at 10 and the plenum after it when
				// flagged.
				if (z1 == 1)
				{
					int i = 10;
					//do each of the zones for the ground floor, then the basement and finally the plenum.
					for (int j = 0; j < i; ++j)
					{
						zoneareas[j] = za[j];
						zoneextsurfareas[j] = zea[j];
						zonevolumes[j] = zoneareas[j] * bc.tsb.fp[0].height;
					}
					if (bc.tsb.basementtrue)
					{
						i = i + 1;
						zoneareas[i - 1] = bsmt[0];
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = bc.tsb.fp[0].bheight * zoneareas[i - 1];
					}
					if (bc.tsb.returnplenum)
					{
						i = i + 1;
						zoneareas[i - 1] = bsmt[0];
						zoneextsurfareas[i - 1] = bsmt[1];
						zonevolumes[i - 1] = bc.tsb.fp[0].pheight * zoneareas[i - 1];
					}
				}//for just one level and all zones
				else
				if (z1 == 2)
				{
					int i = 20;
					//do each of the zones for the ground floor, then the basement and finally the plenum.
					for (int j = 0; j < i; ++j)
					{
						zoneareas[j] = za[j];
						zoneextsurfareas[j] = zea[j];
						zonevolumes[j] = zoneareas[j] * bc.tsb.fp[0].height;
					}
					// Upper-floor volumes here use that floor's own height fp[1].height with
					// ground-floor areas. The five-zone and L-shape branches use the ground height
					// for every floor.
					for (int j = 0; j < 10; ++j)
					{
						zoneareas[j + 10] = za[j];
						zoneextsurfareas[j + 10] = zea[j];
						zonevolumes[j + 10] = zoneareas[j] * bc.tsb.fp[1].height;
					}
					if (bc.tsb.basementtrue)
					{
						i = i + 1;
						zoneareas[i - 1] = bsmt[0];
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = bc.tsb.fp[0].bheight * zoneareas[i - 1];
					}
					if (bc.tsb.returnplenum)
					{
						// Two equal plenum entries follow, sized from bsmt and fp[0].pheight.
						i = i + 2;
						zoneareas[i - 2] = bsmt[0];
						zoneextsurfareas[i - 2] = bsmt[1];
						zonevolumes[i - 2] = bc.tsb.fp[0].pheight * zoneareas[i - 2];
						zoneareas[i - 1] = zoneareas[i - 2];
						zoneextsurfareas[i - 1] = zoneextsurfareas[i - 2];
						zonevolumes[i - 1] = zonevolumes[i - 2];
					}
				}
				else
				if (z1 == 3)
				{
					int i = 30;
					//do each of the zones for the ground floor, then the basement and finally the plenum.
					for (int j = 0; j < i; ++j)
					{
						zoneareas[j] = za[j];
						zoneextsurfareas[j] = zea[j];
						zonevolumes[j] = zoneareas[j] * bc.tsb.fp[0].height;
					}
					for (int j = 0; j < 10; ++j)
					{
						zoneareas[j + 10] = za[j];
						zoneextsurfareas[j + 10] = zea[j];
						zonevolumes[j + 10] = zoneareas[j] * bc.tsb.fp[1].height;
					}
					// The third floor's volumes use fp[2].height.
					for (int j = 0; j < 10; ++j)
					{
						zoneareas[j + 20] = za[j];
						zoneextsurfareas[j + 20] = zea[j];
						zonevolumes[j + 20] = zoneareas[j] * bc.tsb.fp[2].height;
					}
					if (bc.tsb.basementtrue)
					{
						i = i + 1;
						zoneareas[i - 1] = bsmt[0];
						zoneextsurfareas[i - 1] = 0;
						zonevolumes[i - 1] = bc.tsb.fp[0].bheight * zoneareas[i - 1];
					}
					if (bc.tsb.returnplenum)
					{
						// Three equal plenum entries close the list.
						i = i + 3;
						zoneareas[i - 3] = bsmt[0];
						zoneextsurfareas[i - 3] = bsmt[1];
						zonevolumes[i - 3] = bc.tsb.fp[0].pheight * zoneareas[i - 3];
						zoneareas[i - 2] = zoneareas[i - 3];
						zoneextsurfareas[i - 2] = zoneextsurfareas[i - 3];
						zonevolumes[i - 2] = zonevolumes[i - 3];
						zoneareas[i - 1] = zoneareas[i - 2];
						zoneextsurfareas[i - 1] = zoneextsurfareas[i - 2];
						zonevolumes[i - 1] = zonevolumes[i - 2];
					}
				}
			}
			else
			if (zbg.zonetype == -1)
			{//overarching IDF of N Zones
				// General branch, reached when no layout marker was seen and the file does not
				// hold exactly one zone. Unlike readinzones2, it leaves construction names
				// unchanged, links shading controls and does not touch nstoreys.
				Equateclass eq = new Equateclass();
				EPBuildingSurface_Detailed[] ss1 = new EPBuildingSurface_Detailed[100];
				EPBuildingSurface_Detailed[] ss2 = new EPBuildingSurface_Detailed[400];
				EPBuildingSurface_Detailed[] ss3 = new EPBuildingSurface_Detailed[100];
				int ss1c = 0;
				int ss2c = 0;
				int ss3c = 0;
				nzones = zcounter;
				for (int i = 0; i < nzones; ++i)
				{
					zonenames[i] = z[i].zonename;
					idfz.zones[i] = new EPZone();
					idfz.zones[i] = z[i];
				}
				// Surfaces are sorted into the three surfacetype groups exactly as readinzones2
				// does.
				for (int j = 0; j < scounter; ++j)
				{
					if (s[j].surfacetype == 0)
					{
						ss1[ss1c] = eq.equatesurfaces(s[j]);
						ss1c++;
					}
					if (s[j].surfacetype == 1)
					{
						ss2[ss2c] = eq.equatesurfaces(s[j]);
						ss2c++;
					}
					if ((s[j].surfacetype == 2) || (s[j].surfacetype == 3))
					{
						ss3[ss3c] = eq.equatesurfaces(s[j]);
						ss3c++;
					}
				}
				// Linking order again puts type-1 surfaces first, then types 2 and 3, then floors.
				// Each surface is appended to every zone whose name equals its zonename.
				for (int j = 0; j < ss2c; ++j)
					for (int i = 0; i < nzones; ++i)
						if (ss2[j].zonename == idfz.zones[i].zonename)
						{
							idfz.zones[i].surfaces[idfz.zones[i].nsurfaces] = eq.equatesurfaces(ss2[j]);
							idfz.zones[i].nsurfaces++;
						}
				for (int j = 0; j < ss3c; ++j)
					for (int i = 0; i < nzones; ++i)
						if (ss3[j].zonename == idfz.zones[i].zonename)
						{
							idfz.zones[i].surfaces[idfz.zones[i].nsurfaces] = eq.equatesurfaces(ss3[j]);
							idfz.zones[i].nsurfaces++;
						}
				for (int j = 0; j < ss1c; ++j)
					for (int i = 0; i < zcounter; ++i)
						if (ss1[j].zonename == idfz.zones[i].zonename)
						{
							idfz.zones[i].surfaces[idfz.zones[i].nsurfaces] = eq.equatesurfaces(ss1[j]);
							idfz.zones[i].nsurfaces++;
						}
				// Windows attach by host-surface name after every zone holds its surfaces; a
				// window that matches no surface is dropped.
				for (int j = 0; j < wcounter; ++j)
					for (int i = 0; i < zcounter; ++i)
						for (int k = 0; k < idfz.zones[i].nsurfaces; ++k)
							if (w[j].buildingsurfacename == idfz.zones[i].surfaces[k].surfacename)
							{
								idfz.zones[i].surfaces[k].windows[idfz.zones[i].surfaces[k].nwindows] = eq.equatewindows(w[j]);
								idfz.zones[i].surfaces[k].nwindows++;
							}
				// For every window of every zone surface, the control whose name equals the
				// window's shadingcontrol is stored at the window's index. When several controls
				// share that name, the last one wins.
				for (int i = 0; i < zcounter; ++i)
					for (int j = 0; j < idfz.zones[i].nsurfaces; ++j)
						for (int k = 0; k < idfz.zones[i].surfaces[j].nwindows; ++k)
							for (int k1 = 0; k1 < shadingcounter; ++k1)
								if (shadingcontrols[k1].name == idfz.zones[i].surfaces[j].windows[k].shadingcontrol)
									idfz.zones[i].surfaces[j].shadingcontrols[k] = shadingcontrols[k1];

				// The floor surface for each zone is chosen as in readinzones2, with a later
				// type-0 surface replacing an earlier one.
				for (int j = 0; j < ss1c; ++j)
					for (int i = 0; i < zcounter; ++i)
						if (ss1[j].zonename == idfz.zones[i].zonename)
							idfz.Floorsurfaces[i] = eq.equatesurfaces(ss1[j]);

				for (int i = 0; i < nzones; ++i)
				{
					// A zone with no floor surface has a null entry and keeps its previous area.
					if (idfz.Floorsurfaces[i] != null)
					{
						zoneareas[i] = idfz.Floorsurfaces[i].computearea(0, 1);
						idfz.zones[i].floorarea = zoneareas[i];
					}
				}
				//process the extsurfarea at the zone
				//include the area of the BuildingSurface:Detailed classified as wall and roof
				for (int j = 0; j < zcounter; ++j)
					zoneextsurfareas[j] = 0.0;
				// Exterior area sums computearea2 over the zone's type-1 surfaces, after the reset
				// above clears any earlier values.
				for (int j = 0; j < ss2c; ++j)
					for (int i = 0; i < zcounter; ++i)
						if (ss2[j].zonename == idfz.zones[i].zonename)
							zoneextsurfareas[i] = zoneextsurfareas[i] + ss2[j].computearea2();
				// Volume is floor area times the mean absolute z of a type-2 or type-3 surface's
				// vertices, with the last such surface in a zone winning.
				for (int j = 0; j < ss3c; ++j)
					for (int i = 0; i < zcounter; ++i)
						if (ss3[j].zonename == idfz.zones[i].zonename)
						{
							double height = 0.0;
							for (int k = 0; k < ss3[j].nvertices; ++k)
								height = height + ss3[j].vertex[k, 2];
							double avgheight = height / Convert.ToDouble(ss3[j].nvertices);
							zonevolumes[i] = zoneareas[i] * avgheight;
						}
			}//if zonetype==-1
		}
		/// <summary>
		/// Stores s1 at index scounter of z1, advances the caller's counter through ref, and sets
		/// nsurfaces to the new value, so counter and count stay equal.
		/// </summary>
		private void setsurfaces(ref EPZone z1, EPBuildingSurface_Detailed s1, ref int scounter)
		{
			z1.surfaces[scounter] = s1;
			scounter = scounter + 1;
			z1.nsurfaces = scounter;
		}

		/// <summary>
		/// Window counterpart of setsurfaces: stores w1 at index wcounter, advances the caller's
		/// counter and sets nwindows to match.
		/// </summary>
		private void setwindowsurfaces(ref EPBuildingSurface_Detailed s1, EPfenestrationsurface w1, ref int wcounter)
		{
			s1.windows[wcounter] = w1;
			wcounter = wcounter + 1;
			s1.nwindows = wcounter;
		}

		/// <summary>
		/// The parameters shadow the fields of the same names, so loads sees the list and count the
		/// caller passes, whether or not they are this object's own.
		/// </summary>
		public void readinloads(StreamReader sr, string[] zonenames, int nzones, double version)
		{
			loads.readin(sr, zonenames, nzones, version);
		}

		/// <summary>
		/// Scans the whole stream. Each Compliance:Building header replaces compliance with a new
		/// object that reads the following lines, so the last such object in the stream wins.
		/// Comment lines are not skipped, but a "!" token never equals the header.
		/// </summary>
		public void readincompliance(StreamReader sr)
		{
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				if (line != "")
				{
					string[] elements;
					string identifier;
					elements = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
					identifier = elements[0].Trim();
					if (identifier == "Compliance:Building")
					{
						compliance = new complianceobject();
						compliance.readin(sr);
					}
				}
			}
		}

		/// <summary>
		/// Reads from stream the thermostat setbacks for zone and place it in the thermostats array
		/// </summary>
		/// <param name="sr">stream</param>
		public void readinthermostats(StreamReader sr)
		{
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				if ((!line.StartsWith("!")) && (line != ""))
				{
					string[] elements;
					string identifier;
					EPTemplateThermostat thermostat;
					int i;
					elements = line.Split( new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries );
					identifier = elements[0].Trim();
					// The thermostat reads its own fields from the stream before any matching, so
					// an unmatched thermostat is still consumed and then discarded.
					if (identifier == "HVACTemplate:Thermostat")
					{
						thermostat = new EPTemplateThermostat();
						thermostat.readin(sr);
						// Matching is by substring of the thermostat name, not equality. With
						// zones "Office" and "Office 2", a thermostat named "Office 2 Stat"
						// contains both and fills both slots. A later thermostat that matches a
						// slot replaces the one already there.
						for (i = 0; i < nzones; ++i)
							if (thermostat.name.Contains(zonenames[i]))
							{
								thermostats[i] = new EPTemplateThermostat();
								// The slot ends up holding the thermostat object just read, so
								// every slot it matched shares that one object.
								thermostats[i] = thermostat;
							}
					}//if its THERMOSTAT
				}//if not a comment
			}//while there is data
		}


		/// <summary>
		/// Reads from stream the infiltration setbacks for zone and place it in 30 dimension array
		/// </summary>
		/// <param name="sr">stream</param>
		public void readininfiltration(StreamReader sr)
		{
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				if ((!line.StartsWith("!")) && (line != ""))
				{
					string[] elements;
					string identifier;
					EPInfiltration infiltration;
					int i;
					elements = line.Split( new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries );
					identifier = elements[0].Trim();
					if (identifier == "ZoneInfiltration:DesignFlowRate")
					{
						infiltration = new EPInfiltration();
						infiltration.readin(sr);
						// Infiltration matches by exact, case-sensitive zone-name equality, and a
						// later object for the same zone replaces the earlier one. writeout emits
						// infiltrations by slot, so the output follows zone order, not file order.
						for (i = 0; i < nzones; ++i)
							if (infiltration.zonename == zonenames[i])
							{
								infiltrations[i] = new EPInfiltration();
								infiltrations[i] = infiltration;
							}
					}//if its infiltrations
				}//if not a comment
			}//while there is data
		}

		/// <summary>
		/// Reads from stream the daylighting controls for zone and place it in 30 dimension array
		/// </summary>
		/// <param name="sr">stream</param>
		public void readindaylight(StreamReader sr)
		{
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				if ((!line.StartsWith("!")) && (line != ""))
				{
					string[] elements;
					string identifier;
					EPDaylighting daylights;
					int i;
					elements = line.Split( new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries );
					identifier = elements[0].Trim();
					if (identifier == "Daylighting:Controls")
					{
						daylights = new EPDaylighting();
						daylights.readin(sr);
						// Daylighting controls also match by exact zone-name equality, with a
						// later control for the same zone replacing the earlier one.
						for (i = 0; i < nzones; ++i)
							if (daylights.zonename == zonenames[i])
							{
								daylightcontrols[i] = new EPDaylighting();
								daylightcontrols[i] = daylights;
								// Both arrays now hold the same object for this zone. Changing its
								// fields through one array shows through the other, while putting
								// a different object into one slot leaves the other slot holding
								// the object read here.
								daylightdefault[i] = daylights;
							}
					}//if its daylights
				}//if not a comment
			}//while there is data
		}



	}
}
