/*
 * Reads a project from the data files in the Enpc folder next to the test binaries and checks what
 * the loader fills in. It also checks that rate and demand files survive being written and read
 * back, and how systems are split per zone and merged per plant. Written files each go to a new
 * temporary folder, so a test never reads another test's output. The last test carries one project
 * through expanding, condensing and writing the engine input files and the BLD file.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZoneLoadsLib;

namespace Energy.Tests.ZoneLoads
{
    public class ZoneLoadsTests
    {
        /// <summary>
        /// The path is resolved against BaseDirectory, so the data files have to be copied next to
        /// the test assembly.
        /// </summary>
        static readonly string Enpc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Enpc");

        static string Temp(string name)
        {
            // Each call makes a new GUID-named folder, so repeated names such as RATEINFO.DAT
            // within one test never overwrite each other.
            string dir = Path.Combine(Path.GetTempPath(), "zll-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // The program's own order: rates, demand, the project, then system and plant defaults into it.
        static BuildingData LoadProject()
        {
            var bld = new BuildingData();
            bld.ReadinUtility(Path.Combine(Enpc, "RATEINFO1.DAT"));
            bld.ReadinDemand(Path.Combine(Enpc, "DEMAND1.DAT"));
            bld.readinbld(Path.Combine(Enpc, "DEFAULT.BLD"));
            bld.readindefaults_system(Path.Combine(Enpc, "OFFICE1S.DEF"), 0, Enpc);
            bld.readindefaults_plant(Path.Combine(Enpc, "OFFICE1P.DEF"), 0, Enpc);
            return bld;
        }

        static string LoadDefaults()
        {
            // row12 repeats one value twelve times, two spaces apart.
            string row12(string v) => string.Join("  ", Enumerable.Repeat(v, 12));
            // The file holds header lines, two rows of twelve values, and one tab-separated
            // surface record whose fields the first test maps back, followed by ten rows of twelve
            // 0.5 and five rows of twenty-four 0.8.
            var lines = new[] { "1", "'L'", "'L'", "'L'", "'L'", "'L'", "'Office'", "1  0  1  1", "10000  10  0",
                row12("75"), row12("70"), "'S '\t'B '\t2000\t1\t50\t0.1\t400\t0.5\t0.7\t1\t1", "400  0.5", "2  100",
                "2  1.5  0.5", "0  0  0  0  0  0" }
                .Concat(Enumerable.Repeat(row12("0.5"), 10)).Concat(Enumerable.Repeat(string.Join("  ", Enumerable.Repeat("0.8", 24)), 5));
            string file = Temp("OFFICE1L.DEF");
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void ReadsProjectDefaultsAndPartLoadTables()
        {
            var bld = LoadProject();
            Assert.Equal("Office", bld.zones[0].ZoneName);
            Assert.Equal(70000, bld.sqft);
            var sys = bld.systems[0];
            Assert.Equal("System 1", sys.SysName);
            Assert.True(sys.StoZ.ZoneConnect[0]);
            // supply air per sq ft, scaled by the zone's area when defaults are generated
            Assert.Equal(1.0, sys.dsZoneParms[0].SupplyCFM);
            // fan type and control come from the VAV-FAN header of FANPLR1.TAB
            Assert.Equal(2, sys.dsFan.fanType);
            Assert.Equal(3, sys.dsFan.controlType);
            Assert.Equal((int)ConstantsWindow.iCoolingCoils.AirCooled, sys.dsCCoil.coilType);
            // The DX coil's part-load table is checked by the start of its tab-separated text, and
            // the plant's table below must start the same way.
            Assert.StartsWith("4\t1", sys.dsCCoil.DX.DXPLRatios.dxplrinfo.ToString());
            var plant = bld.plants[0];
            // the plant serves the DX system above, so it has no chillers
            Assert.Equal(new[] { 0, 0 }, new[] { plant.dpChillers.nChillers, plant.dpParms.nChillers });
            Assert.StartsWith("4\t1", plant.dpChillers.DXPLRatios.dxplrinfo.ToString());
            Assert.True(plant.PtoS.SystemConnect[0]);
            Assert.Equal(2, plant.dpCosts.edd.PeakSetting[0, 0, 10]);
            Assert.Equal("G1", plant.dpCosts.UtilityCode[1]);

            var loads = new BuildingData();
            // The loads defaults are read into a separate BuildingData, not into the project.
            loads.readindefaults_load(LoadDefaults(), 1);
            var surface = loads.zones[0].dzSurfaces.ZEData[0];
            Assert.Equal(4, surface.Exposure);           // 'S '
            Assert.Equal(1, surface.ConstructionCode);   // 'B '
            Assert.Equal(2000, surface.GrossArea);
            Assert.Equal(1, loads.zones[0].dzOcc.ZOData[0].ActivityLevel);
            Assert.Equal(0.8, loads.zones[0].dzHourFracs.ZSL24Data[3].data[23]);
        }

        [Fact]
        public void RatesAndDemandWrittenReadBackEqual()
        {
            var bld = LoadProject();
            UtilityRates e1 = bld.aard.Urate[0].Rate[0];
            Assert.Equal("E1", e1.RateCode);
            Assert.Equal("Electric time of use", e1.RateDescription);

            // Both formats are written: the files ending in 1 are read back with ReadinUtility and
            // ReadinDemand, the others with ReadinUtility2 and ReadinDemand2.
            string rate1 = Temp("RATEINFO1.DAT"), rate = Temp("RATEINFO.DAT"), dem1 = Temp("DEMAND1.DAT"), dem = Temp("DEMAND.DAT");
            bld.writeoutrateinfo1(rate1);
            bld.writeoutrateinfo(rate);
            bld.writeoutdemand1(dem1);
            bld.writeoutdemand(dem);
            var a = new BuildingData();
            a.ReadinUtility(rate1);
            a.ReadinDemand(dem1);
            var b = new BuildingData();
            b.ReadinUtility2(rate);
            b.ReadinDemand2(dem);
            foreach (var back in new[] { a, b })
            {
                // Each reader must rebuild both rates, E1 and the second one, coded G1.
                Assert.Equal(2, back.aard.nRates);
                UtilityRates r = back.aard.Urate[0].Rate[0];
                Assert.Equal(e1.RateCode, r.RateCode);
                Assert.Equal(e1.RateDescription, r.RateDescription);
                Assert.Equal(e1.CustomerCharge, r.CustomerCharge);
                Assert.Equal(e1.RateType, r.RateType);
                Assert.Equal(e1.Primary.Demand.PricePerUnit, r.Primary.Demand.PricePerUnit);
                Assert.Equal(e1.NonPrimary.Consumption.EnergyOrPower, r.NonPrimary.Consumption.EnergyOrPower);
                // Cast<int> flattens the multidimensional peak schedule so that it is compared
                // element by element.
                Assert.Equal(e1.DemandSched.PeakSetting.Cast<int>(), r.DemandSched.PeakSetting.Cast<int>());
                Assert.Equal("G1", back.aard.Urate[1].Rate[0].RateCode);
                Assert.Equal(1.0, back.aard.Urate[1].Rate[0].NonPrimary.Consumption.PricePerUnit[0]);
            }
        }

        [Fact]
        public void ExpandingAMiddleSystemKeepsEveryZoneOnItsPlant()
        {
            // System 0 gets a second zone, and a copy of it becomes system 1, also on plant 0;
            // expanding system 0 splits its two zones into two systems, so the count goes from 2
            // to 3, and the shifted copy must keep its plant connection.
            var bld = LoadProject();
            var sys = bld.systems[0];
            sys.StoZ.ZoneConnect[1] = true;
            sys.dsZoneParms[1] = new DataSysZoneParms();
            sys.nZones = 2;
            bld.systems[1] = new equateclassforzll().equatesystems(sys);
            bld.nsystems = 2;
            bld.plants[0].PtoS.SystemConnect[1] = true;
            bld.expandsystem(0, false);
            Assert.Equal(3, bld.nsystems);
            Assert.Equal(new[] { true, true, true }, bld.plants[0].PtoS.SystemConnect.Take(3));
        }

        [Fact]
        public void CondensingReadsEachPlantsOwnSystems()
        {
            var bld = LoadProject();
            // Systems 1 and 2 are copies named System 2 and System 3; plant 0 serves those two,
            // and plant 1 serves System 1.
            for (int i = 1; i < 3; i++)
            {
                bld.systems[i] = new equateclassforzll().equatesystems(bld.systems[0]);
                bld.systems[i].SetName("System " + (i + 1));
            }
            bld.nsystems = 3;
            bld.plants[1] = new PlantDatas();
            bld.nplants = 2;
            bld.plants[0].PtoS.SystemConnect[0] = false;
            bld.plants[0].PtoS.SystemConnect[1] = bld.plants[0].PtoS.SystemConnect[2] = true;
            bld.plants[1].PtoS.SystemConnect[0] = true;
            bld.simplemode = true;
            bld.condensesimplesystems();
            // After condensing, plant 0's systems come first, so System 2 leads and System 1
            // follows.
            Assert.Equal("System 2", bld.systems[0].SysName);
            Assert.Equal("System 1", bld.systems[1].SysName);
        }

        [Fact]
        public void WritesEngineInputsAfterExpandingAndCondensingSystems()
        {
            var bld = LoadProject();
            var sys = bld.systems[0];
            // Zone supply air is 4000, 1000 and 2000 for zones 0 to 2, with the system's Air2 set
            // to match zone 0.
            sys.dsZoneParms[0].SupplyCFM = sys.dsAirSys.Air2.Value[0] = 4000;
            for (int z = 1; z < 3; z++)
            {
                sys.StoZ.ZoneConnect[z] = true;
                sys.dsZoneParms[z] = new DataSysZoneParms();
                sys.dsZoneParms[z].SupplyCFM = 1000 * z;
            }
            sys.nZones = 3;
            bld.expandsystem(0, false);
            Assert.Equal(3, bld.nsystems);
            // Each split system is named after the original, with a comma and its part number.
            Assert.Equal(new[] { "System 1,1", "System 1,2", "System 1,3" }, bld.snames.Take(3));
            Assert.True(bld.plants[0].PtoS.SystemConnect[2]);
            // the DX capacity is shared by supply air: 400000 * 2000 / 4000
            Assert.Equal(200000, bld.systems[2].dsCCoil.DX.DirectX.Value[0]);

            bld.simplemode = true;
            bld.condensesimplesystems();
            Assert.Equal("System 1", bld.systems[0].SysName);
            Assert.Equal(3, bld.systems[0].nsubsystems);
            // 7000 is 4000 + 1000 + 2000, the three parts' supply air added back together.
            Assert.Equal(7000, bld.systems[0].dsAirSys.Air2.Value[0]);

            string loadsIn = LoadDefaults(), loads = Temp("LOADS.INP"), systems = Temp("SYSTEMS.INP"), plants = Temp("PLANTS.INP"), bldout = Temp("OUT.BLD");
            var zl = new BuildingData();
            // The loads file written by writeLoads is read with the same defaults reader, so
            // UValue and the loads value must survive the format.
            zl.readindefaults_load(loadsIn, 1);
            zl.writeLoads(loads);
            var zback = new BuildingData();
            zback.readindefaults_load(loads, 1);
            Assert.Equal(zl.zones[0].dzSurfaces.ZEData[0].UValue, zback.zones[0].dzSurfaces.ZEData[0].UValue);
            Assert.Equal(zl.zones[0].dzLoads.Value[1], zback.zones[0].dzLoads.Value[1]);

            bld.writeSystems(systems);
            string[] sl = File.ReadAllLines(systems);
            Assert.Equal("  3  2  2", sl[0]);
            // Each of the three parts is still written, as a line starting with its quoted name.
            Assert.Equal(3, sl.Count(l => l.StartsWith("'System 1,")));
            bld.writePlants(plants);
            Assert.Contains(File.ReadAllLines(plants), l => l.Trim() == "'Plant 1'");
            // Reading the BLD file back must give three systems, the third named System 1,3,
            // together with the plant's first utility code.
            bld.writeoutbld(bldout);
            var back = new BuildingData();
            back.readinbld(bldout);
            Assert.Equal(3, back.nsystems);
            Assert.Equal("System 1,3", back.systems[2].SysName);
            Assert.Equal("E1", back.plants[0].dpCosts.UtilityCode[0]);
        }
    }
}
