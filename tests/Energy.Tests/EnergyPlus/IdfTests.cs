/*
 * Writes EnergyPlus IDF objects from the library's classes into memory and reads them back,
 * checking that the rewritten text matches or that key values and areas survive. Small helpers
 * turn a writer's output into a string, turn a string into a fresh reader, and place a reader past
 * an object's header line for the readers that start there. One test puts many objects into a
 * single IDF and reads each part with its own reader. The rest check single writers, vertex
 * counting without a count field, version 7 buildings, generated building shapes and the hourly
 * text tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using EnergyPlusLibrary;
using Xunit;

namespace Energy.Tests.EnergyPlus
{
    public class IdfTests
    {
        static string Write(Action<StreamWriter> write)
        {
            var ms = new MemoryStream();
            // The using block disposes the writer, which flushes it, before the bytes are taken;
            // ToArray still works on the closed stream, and the default writer encoding adds no
            // byte-order mark, so the string begins with the first written character.
            using (var sw = new StreamWriter(ms)) { write(sw); }
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Every call gives a new reader at the start of the text, so each parse in a test scans
        /// the whole IDF on its own.
        /// </summary>
        static StreamReader Reader(string idf) => new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(idf)));

        /// <summary>A reader placed after the first line that opens the object, as the library's scanners hand it on.</summary>
        static StreamReader After(string idf, string objecttype)
        {
            var sr = Reader(idf);
            string line;
            // Only the part before the first comma or semicolon is compared, after trimming: "
            // Building," matches "Building" but "  BuildingSurface:Detailed," does not. If no line
            // matches, the reader is left at the end of the stream.
            while ((line = sr.ReadLine()) != null && line.Split(',', ';')[0].Trim() != objecttype) { }
            return sr;
        }

        /// <summary>
        /// F(3, "Ceiling") gives three copies of "Ceiling", the shape of the construction-name
        /// arrays that the setup methods take.
        /// </summary>
        static string[] F(int n, string s) => Enumerable.Repeat(s, n).ToArray();

        static SimpleBuildingClass SingleZone()
        {
            // A one-zone building 20 by 10 by 3 with window counts 2, 2, 1, 1; its floor area of
            // 200 and volume of 600 are what the read-back assertions expect.
            var b = new SimpleBuildingClass();
            b.zbg.zonetype = 1;
            b.rsz.defaultparameters();
            b.rsz.length = 20; b.rsz.width = 10; b.rsz.height = 3;
            b.rsz.windown = new[] { 2, 2, 1, 1 };
            b.rsz.setparameters(false);
            b.rsz.setupconstructions(new[] { "Wall", "Roof", "Slab" }, F(5, "Glass"));
            return b;
        }

        static SimpleBuildingClass ReadZones(string idf)
        {
            var r = new SimpleBuildingClass();
            // Version 8.0 matches the writeout calls throughout, so each read uses the version the
            // text was written with.
            r.readinzones(Reader(idf), 8.0);
            return r;
        }

        [Fact]
        public void WrittenIdfReadsBackEqual()
        {
            var sim = new basictemplatesim();
            sim.setup();
            var material = new EPMaterial { materialname = "Brick", roughness = 1, thickness = 0.1, conductivity = 0.9, density = 1900, specificheat = 800, thermalabsorptance = 0.9, solarabsorptance = 0.7, visibleabsorptance = 0.7 };
            var construction = new EPConstruction { name = "Wall" };
            construction.layers[0] = "Brick";
            construction.layers[1] = "Insulation";
            var day = new EPscheduledays { daytypes = "AllDays", nlimits = 1 };
            day.times[0] = new EPtimelimits { hour = 24, value = 1 };
            var schedule = new EPcompactschedule { name = "Always On", limitstypename = "Fraction", ndates = 1 };
            schedule.datedata[0] = new EPthroughdate { month = 12, day = 31, ndays = 1 };
            schedule.datedata[0].dayinfo[0] = day;
            SimpleBuildingClass building = SingleZone();
            building.thermostats[0] = new EPTemplateThermostat { name = "Single Zone Thermostat", constantheatingsetpoint = 21, constantcoolingsetpoint = 24 };
            var system = new EPTemplateSystemVAV { name = "VAV 1", minstaticpress = 250 };
            var zone = new EPTemplateZoneVAV { zonename = "Single Zone", templatezonevavsystemname = "VAV 1", templatethermostatname = "Single Zone Thermostat", supplyairmaxflowrate = 1.5 };
            var chiller = new EPTemplatePlantChiller { name = "Chiller 1", capacity = 350000, nominalcop = 5.5, condensertype = 1 };
            var boiler = new EPTemplatePlantBoiler { name = "Boiler 1", capacity = 200000, efficiency = 0.85 };
            var loop = new EPTemplatePlantChilledWaterLoop();
            var plants = new Allplants { nplants = 1 };
            plants.plants[0] = new plantclass { plantname = "Plant 1", plantcost = 120000, annualmaintenance = 3000 };
            plants.plants[0].attachedeconrates[0] = "E1";
            var tariff = new EPTotalTariff();
            tariff.tariff.name = "Electric Rate";
            tariff.tariff.outputmetername = "Electricity:Facility";

            // All objects share one text, so each reader later has to pick out its own objects
            // from among the others.
            string idf = Write(sw =>
            {
                sim.writeout(sw, 8.0);
                material.writeout(sw);
                construction.writeout(sw);
                schedule.writeout(sw);
                building.writeout(sw, 8.0);
                system.writeout(sw);
                zone.writeout(sw);
                chiller.writeout(sw);
                boiler.writeout(sw);
                loop.writeout(sw);
                plants.writetout(sw, 0);
                tariff.writealltariff(sw);
            });

            // Version, simulation control, sizing, run period and building come back through the
            // library's own scanner and write out the same.
            var sim2 = new basictemplatesim();
            sim2.readin(Reader(idf));
            // Comparing rewritten text rather than single fields means that any value readin drops
            // or alters makes the two strings differ.
            Assert.Equal(Write(sw => sim.writeout(sw, 8.0)), Write(sw => sim2.writeout(sw, 8.0)));
            // The material, construction, schedule and tariff are not read back; only fragments of
            // their written lines are checked.
            Assert.Contains("Brick,          !- Outside Layer", idf);
            Assert.Contains("Insulation;", idf);
            Assert.Contains("Until: 24:00, 1;", idf);
            Assert.Contains("UtilityCost:Tariff,", idf);
            Assert.Contains("Electricity:Facility,", idf);

            // Zones and surfaces (with their autocalculated view factors), thermostats.
            SimpleBuildingClass back = ReadZones(idf);
            back.readinthermostats(Reader(idf));
            Assert.Equal(1, back.nzones);
            // 200 is the 20 by 10 floor of SingleZone.
            Assert.Equal(200, back.zoneareas[0], 6);
            Assert.Equal(Write(sw => building.rsz.writeoutrsz(sw, 8.0)), Write(sw => back.rsz.writeoutrsz(sw, 8.0)));
            Assert.Equal(21, back.thermostats[0].constantheatingsetpoint);

            // HVAC templates and plant, each read from where the object starts.
            var system2 = new EPTemplateSystemVAV();
            // Each template is read from a reader already past its header, while sim2 and plants2
            // are given the whole text and scan it for themselves.
            system2.readin(After(idf, "HVACTemplate:System:VAV"));
            var zone2 = new EPTemplateZoneVAV();
            zone2.readin(After(idf, "HVACTemplate:Zone:VAV"));
            var chiller2 = new EPTemplatePlantChiller();
            chiller2.readin(After(idf, "HVACTemplate:Plant:Chiller"));
            var boiler2 = new EPTemplatePlantBoiler();
            boiler2.readin(After(idf, "HVACTemplate:Plant:Boiler"));
            var plants2 = new Allplants();
            // The 0 here is the same argument that writetout was given above.
            plants2.readinap(Reader(idf), 0);
            Assert.Equal(Write(system.writeout), Write(system2.writeout));
            Assert.Equal(Write(zone.writeout), Write(zone2.writeout));
            Assert.Equal(Write(chiller.writeout), Write(chiller2.writeout));
            Assert.Equal(Write(boiler.writeout), Write(boiler2.writeout));
            Assert.Equal(Write(sw => plants.writetout(sw, 0)), Write(sw => plants2.writetout(sw, 0)));
            Assert.Equal("E1", plants2.plants[0].attachedeconrates[0]);
        }

        [Fact]
        public void WaterCooledVavWritesTheBoilersAddedToIt()
        {
            var ts = new TemplateSystem();
            // A system for two zones with the name prefix S; with nboilers set to 2 and boilers[1]
            // filled, the written text must hold a boiler name built from S and the added capacity
            // 123456.
            ts.initializesystem6(0, 2, new[] { "Zone A", "Zone B" }, "S");
            var data = new sequence6data();
            data.setupsequence6data(ts.system6[0]);
            data.hw = true;
            data.hcoil.coiltype = 4;
            data.nboilers = 2;
            data.boilers[1] = new templateboiler { boilereff = 0.9, capacity = 123456 };
            ts.system6[0].setsequence6data(data);
            string idf = Write(ts.system6[0].writeout);
            Assert.Contains("S Boiler 1", idf);
            Assert.Contains("123456", idf);
        }

        [Fact]
        public void PipesAndEirChillersWriteTheirLastFieldAndCloseTheObject()
        {
            // For the pipe the outlet node is the last field, so "Out;" shows that it is written
            // and that the object is closed; for the chiller the sizing factor plays that role.
            Assert.Contains("Out;", Write(new EPpipeadiabatic { name = "Pipe 1", inletnode = "In", outletnode = "Out" }.writeout));
            Assert.Contains("1;          !- Sizing Factor", Write(new EPchillerelectricEIR { name = "Chiller 1", sizingfactor = 1 }.writeout));
        }

        [Fact]
        public void SurfacesWithoutAVertexCountEndAtTheirSemicolon()
        {
            // Neither object carries a vertex count: the wall lists four corner triples and the
            // window three, each closed by a semicolon, and a Zone object follows, so a reader
            // that ran past the semicolon would take in other lines.
            string idf = string.Join("\n", "  BuildingSurface:Detailed,", "    Wall 1,", "    Wall,", "    Ext,", "    Zone 1,", "    Outdoors,", "    ,",
                "    SunExposed,", "    WindExposed,", "    autocalculate,", "    autocalculate,", "    0,0,3,", "    0,0,0,", "    10,0,0,", "    10,0,3;", "",
                "  FenestrationSurface:Detailed,", "    Win 1,", "    Window,", "    Glass,", "    Wall 1,", "    ,", "    autocalculate,", "    ,", "    ,", "    1,", "    ,",
                "    1,0,2,", "    1,0,1,", "    3,0,1;", "", "  Zone,", "    Zone 1;");
            var wall = new EPBuildingSurface_Detailed();
            wall.readin(After(idf, "BuildingSurface:Detailed"));
            Assert.Equal(4, wall.nvertices);
            // The corners (0,0,3), (0,0,0), (10,0,0) and (10,0,3) form a 10 by 3 rectangle, hence
            // 30.
            Assert.Equal(30, wall.computearea2(), 6);
            var window = new EPfenestrationsurface();
            window.readin(After(idf, "FenestrationSurface:Detailed"));
            Assert.Equal(3, window.nvertices);
            var wall2 = new WindowsFormsApplication1.EPBuildingSurface_Detailed2();
            // The second surface class reads the same text and must also stop at four vertices.
            wall2.readin(After(idf, "BuildingSurface:Detailed"));
            Assert.Equal(4, wall2.nvertices);
        }

        [Fact]
        public void Version7BuildingReadsBackWithItsMinimumWarmupDays()
        {
            var sim = new basictemplatesim();
            sim.setup();
            sim.bld.minwarmup = 9;
            // Both the write and the read use 7.0; minwarmup 9 must come back, and the rewritten
            // Building object must match.
            string idf = Write(sw => sim.writeout(sw, 7.0));
            var back = new EPBuilding();
            back.readin(After(idf, "Building"), 7.0);
            Assert.Equal(9, back.minwarmup);
            Assert.Equal(Write(sw => sim.bld.writeout(sw, 7.0)), Write(sw => back.writeout(sw, 7.0)));
        }

        [Fact]
        public void GeneratedShapesReadBackWithTheirZonesAndAreas()
        {
            // Single zone with daylighting at its centre.
            SimpleBuildingClass single = SingleZone();
            // Only x and y of the first point are set here, yet 0.8 comes back for z.
            single.daylightcontrols[0] = new EPDaylighting { zonename = "Single Zone", xfirstpoint = 10, yfirstpoint = 5 };
            string idf = Write(sw => single.writeout(sw, 8.0));
            SimpleBuildingClass back = ReadZones(idf);
            back.readindaylight(Reader(idf));
            Assert.Equal(6, back.rsz.zone.nsurfaces);
            Assert.Equal(new[] { 2, 2, 1, 1 }, back.rsz.windown);
            // 2 × (20 × 3 + 10 × 3) = 180 counts the four walls only, not the roof or the floor.
            Assert.Equal(2 * (20 * 3 + 10 * 3), back.zoneextsurfareas[0], 6);
            Assert.Equal(600, back.zonevolumes[0], 6);
            Assert.Equal(new[] { 10.0, 5, 0.8 }, new[] { back.daylightcontrols[0].xfirstpoint, back.daylightcontrols[0].yfirstpoint, back.daylightcontrols[0].zfirstpoint });

            // Five zones, with and without a return plenum: four trapezoid perimeters around a core.
            double ext = 3.6576, core = Math.Pow(100 - 2 * ext, 2), perimeter = (100 + 100 - 2 * ext) / 2 * ext;
            // core is the square left after ext is taken from each side, and each perimeter is a
            // trapezoid with parallel sides 100 and 100 − 2·ext and depth ext; the pieces add up,
            // since 4 × 352.382 + 8590.472 = 10000, the full 100 by 100 floor.
            foreach (bool plenum in new[] { false, true })
            {
                var five = new fivezonebuilding { nstories = 1, returnplenum = plenum };
                five.initialize1floor();
                five.setupfivezonebuilding();
                five.setupfivezonevertices();
                five.setupfivezoneconstructions(new fivezoneconstructiontypes { Floor1constructions = F(4, "Wall"), Plenum1constructions = F(3, "Ceiling") }, new fivezonewindowconstructions { Floor1windows = F(4, "Glass"), topwindows = F(5, "Glass") });
                five.initializefivezoneshadings();
                var b = new SimpleBuildingClass { fzb = five };
                b.zbg.zonetype = 0;
                b.basicbuildingdata.nstoreys = 1;
                SimpleBuildingClass r = ReadZones(Write(sw => b.writeout(sw, 8.0)));
                Assert.Equal(0, r.zbg.zonetype);
                // A return plenum adds a sixth zone after the core.
                Assert.Equal(plenum ? 6 : 5, r.nzones);
                Assert.Equal("Level_1_Core", r.zonenames[4]);
                // Areas are rounded to six places and compared through Tolerance; Take(5) leaves
                // out the plenum.
                Assert.Equal(new[] { perimeter, perimeter, perimeter, perimeter, core }, r.zoneareas.Take(5).Select(a => Math.Round(a, 6)).ToArray(), new Tolerance());
                if (plenum) Assert.Equal("Level_1_Plenum", r.zonenames[5]);
            }

            // L shape: 100 x 100 less a 50 x 50 notch, in six perimeter and two core zones.
            var l = new LShapeBuilding { nstories = 1 };
            l.initialize1floor();
            l.setuplshapebuilding();
            l.setuplshapevertices();
            l.setuplshapeconstructions(new fivezoneconstructiontypes { Floor1constructions = F(4, "Wall"), Plenum1constructions = F(3, "Ceiling") }, new lshapewindowconstructions { Floor1windows = F(6, "Glass") });
            l.initializelshapeshadings();
            var lb = new SimpleBuildingClass();
            lb.bc.lsb = l;
            lb.zbg.zonetype = 2;
            lb.basicbuildingdata.nstoreys = 1;
            SimpleBuildingClass lr = ReadZones(Write(sw => lb.writeout(sw, 8.0)));
            Assert.Equal(2, lr.zbg.zonetype);
            Assert.Equal(8, lr.nzones);
            // 7500 is 100 × 100 less the 50 × 50 notch, summed over all eight zones.
            Assert.Equal(7500, lr.zoneareas.Take(8).Sum(), 6);
        }

        [Fact]
        public void HourlyResultsAreWrittenAsTheTextTablesThePostProcessorReads()
        {
            // The CSV itself is parsed by adeeap (040's readincsv); 029 holds the hourly tables and writes them.
            var io = new iocsvclass();
            // Only hour index 5 is filled for the environment and system data, plus all 24 values
            // for index 1 of the zone data, so the sixth line of each file can be checked.
            io.environmentdata[0, 5] = 31.24; io.environmentdata[1, 5] = 22.5; io.environmentdata[2, 5] = 0.012345;
            for (int k = 0; k < 24; k++) io.zonedatas[1, k, 5] = k + 0.5;
            io.zonedatas[1, 1, 5] = 0.0081234567;
            io.sysdata[5] = 12.74;
            string dir = Path.Combine(Path.GetTempPath(), "csv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string cwd = Environment.CurrentDirectory;
            // The writers put their files in the current directory, so the test switches into a
            // new temp folder and restores the old one in finally, even when a write throws.
            Environment.CurrentDirectory = dir;
            try
            {
                io.writeenvironment();
                io.writezonedatas(2);
                io.writesysdata(1);
            }
            finally { Environment.CurrentDirectory = cwd; }
            string[] environment = File.ReadAllLines(Path.Combine(dir, "environmentdata.txt"));
            // 8760 lines, one per hour of a year.
            Assert.Equal(8760, environment.Length);
            // Here values come out to three significant figures: 31.24 becomes 31.2 and 0.012345
            // becomes 0.0123.
            Assert.Equal("31.2, 22.5, 0.0123", environment[5]);
            // Only some columns appear: the value k + 0.5 comes from column k, so the line holds k
            // = 0 to 6, 12, 13 and 20 to 23, and the small value keeps four significant figures as
            // 0.008123.
            Assert.Equal("0.5, 0.008123, 2.5, 3.5, 4.5, 5.5, 6.5, 12.5, 13.5, 20.5, 21.5, 22.5, 23.5", File.ReadAllLines(Path.Combine(dir, "zonedatas1.txt"))[5]);
            Assert.True(File.Exists(Path.Combine(dir, "zonedatas0.txt")));
            Assert.Equal("12.7", File.ReadAllLines(Path.Combine(dir, "sysdatas.txt"))[5]);
        }

        /// <summary>
        /// Treats doubles closer than 1e-4 as equal; GetHashCode returns 0 for every value, so
        /// close values are never split apart by their hash before Equals is asked.
        /// </summary>
        private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-4;
            public int GetHashCode(double a) => 0;
        }
    }
}
