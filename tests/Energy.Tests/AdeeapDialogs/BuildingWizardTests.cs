/*
 * Runs adeeap's building wizard from the main window's Building button and checks the building it
 * produces. Each test answers the wizard's steps in the Ui.Run handler: it first sets any boxes
 * for that step, then advances steps of type TemplateStepForm with button4 and closes Form160 with
 * OK. The building, the geometry the library builds and the generated systems are read afterwards
 * from the main window's sbc and bld fields. The Wizard helper holds the shared flow for tests
 * that only set boxes on the Building dialog. The last test also saves the model and runs the
 * simulation through the AdeeapRun helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Energy.Tests.Adeeap;
using EnergyPlusLibrary;
using WindowsFormsApplication1;
using Xunit;

namespace Energy.Tests.AdeeapDialogs
{
    /// <summary>
    /// The building wizard run from the main window's Building button in detailed mode: every step
    /// is answered as a user would, and the building that comes back is checked together with the
    /// geometry the library builds from it and the default systems generated for it; and, in simple mode, the Building dialog's refusal of an empty box.
    /// </summary>
    public class BuildingWizardTests
    {
        [Fact]
        public void WizardBuildsTheChosenShapeWithItsZonesAndSurfaces()
        {
            SimpleBuildingClass b = null;
            ZoneLoadsLib.BuildingData bld = null;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnBuilding_Click");
                b = Ui.Field<SimpleBuildingControl>(eplus, "sbc").sbc;
                bld = Ui.Field<ZoneLoadsLib.BuildingData>(eplus, "bld");
            }, (f, n) =>
            {
                // Setting boxes is a separate if statement from the click chain below. A step that
                // is also a TemplateStepForm therefore gets its values first and is then advanced.
                if (f is SimpleBuildingForm) { Ui.Set(f, "nstoreys", "2"); Ui.Set(f, "g_zonetype", "2"); Ui.Set(f, "g_nstoreys", "2"); }
                if (f is Form92) { Ui.Get<CheckBox>(f, "constructions").Checked = true; Ui.Get<CheckBox>(f, "windows").Checked = true; }
                // Both window counts are set to 3, the count later read back on surfaces[3] of the
                // second storey's first zone.
                if (f is Form149) { Ui.Set(f, "f0_windown_0", "3"); Ui.Set(f, "f1_windown_0", "3"); }
                if (f is Form22) Ui.Set(f, "l0_wattsperarea", "9.5");
                // Any dialog that is neither a TemplateStepForm nor Form160 makes the handler
                // return false.
                if (f is TemplateStepForm) Ui.Click(f, "button4");
                else if (f is Form160) Ui.Click(f, "OKbutton");
                else return false;
                return true;
            });
            // No warning may appear anywhere in the wizard.
            Assert.Empty(ui.Warnings);
            Assert.Equal(2, b.zbg.zonetype);
            Assert.Equal(2, b.basicbuildingdata.nstoreys);
            Assert.Equal(9.5, b.loads.Lightloads[0, 0].wattsperarea);
            // Two L-shaped storeys of six perimeter and two core zones each.
            Assert.Equal(16, b.nzones);
            // Zone names run on across storeys, so index 15 is the last of the 16 zones.
            Assert.Equal("Level_2_Core 2", b.zonenames[15]);
            Assert.Equal(2, b.bc.lsb.nstories);
            // floors[1] is the second storey. Its first zone matches name 8 of the building-wide
            // list, which follows the first storey's eight zones.
            EPZone first = b.bc.lsb.floors[1].zones[0];
            Assert.Equal(3, first.surfaces[3].nwindows);
            Assert.Equal(b.zonenames[8], first.zonename);
            Assert.True(first.nsurfaces >= 6);
            // New defaults for a two-storey office: its one system serves every zone, at the
            // per-area supply rate of the defaults file (1.2 cfm/ft2 for perimeter zones).
            Assert.Equal(1, bld.nsystems);
            Assert.True(bld.systems[0].StoZ.ZoneConnect[15]);
            // The first system's SupplyCFM for zone 0 must equal the per-area rate times that
            // zone's Value[0], to six decimal places.
            Assert.Equal(1.2 * bld.zones[0].Value[0], bld.systems[0].dsZoneParms[0].SupplyCFM, 6);
        }

        [Fact]
        public void OneStoreyOfficeGetsNewDefaultsOfItsOneSystem()
        {
            ZoneLoadsLib.BuildingData bld = null;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnBuilding_Click");
                bld = Ui.Field<ZoneLoadsLib.BuildingData>(eplus, "bld");
            }, (f, n) =>
            {
                // Building type 0 with one storey, 1500 in sqft and zone type 0 is the case that
                // yields the five zones asserted below.
                if (f is SimpleBuildingForm) { Ui.Set(f, "buildingtype", "0"); Ui.Set(f, "nstoreys", "1"); Ui.Set(f, "sqft", "1500"); Ui.Set(f, "g_zonetype", "0"); Ui.Set(f, "g_nstoreys", "1"); }
                if (f is TemplateStepForm) Ui.Click(f, "button4");
                else if (f is Form160) Ui.Click(f, "OKbutton");
                else return false;
                return true;
            });
            Assert.Empty(ui.Warnings);
            Assert.Equal(1, bld.nsystems);
            Assert.Equal(5, bld.nzones);
            // The one-storey office's defaults hold one system: it serves all five zones, with the
            // zone-level VAV terminal that new defaults set.
            Assert.Equal("System 1", bld.snames[0]);
            Assert.Equal(5, bld.systems[0].nZones);
            Assert.True(bld.systems[0].StoZ.ZoneConnect[4]);
            Assert.Equal(6, bld.systems[0].dsAirSys.systemIndex);
        }

        [Fact]
        public void EmptyStoreysOrFloorAreaIsRefusedAndTheBuildingKept()
        {
            SimpleBuildingClass b = null;
            int zones = 0;
            // empty names the box cleared on each opening of the dialog. The first entry is null,
            // so the first run is accepted and sets the baseline; the next openings clear nstoreys
            // and then sqft.
            string[] empty = { null, "nstoreys", "sqft" };
            int shown = 0;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                // Detailed mode is never chosen here, so the Building dialog opens in simple mode,
                // three times in a row.
                Ui.Handler(eplus, "btnBuilding_Click");
                b = Ui.Field<SimpleBuildingControl>(eplus, "sbc").sbc;
                // The zone count is taken after the accepted first run and before the two refused
                // ones.
                zones = b.nzones;
                Ui.Handler(eplus, "btnBuilding_Click");
                Ui.Handler(eplus, "btnBuilding_Click");
            }, (f, n) =>
            {
                if (!(f is SimpleBuildingForm)) return false;
                // A refused step stays open; the user then closes it.
                if (n > 0) { f.Close(); return true; }
                // shown advances only on first visits, so it indexes empty once per opening;
                // revisits of a refused dialog are closed above without touching it.
                if (empty[shown] != null) Ui.Set(f, empty[shown], "");
                shown++;
                Ui.Click(f, "button4");
                return true;
            });
            // Each refused opening adds exactly one warning, naming the box left empty.
            Assert.Equal(new[] { "Please enter a number for nstoreys.", "Please enter a number for sqft." }, ui.Warnings.Select(w => w.Replace("OK", "").Trim()));
            // The storeys, floor area and zone count stay as the first run left them.
            Assert.Equal(1, b.basicbuildingdata.nstoreys);
            Assert.Equal(929.03, b.basicbuildingdata.sqft);
            Assert.Equal(5, zones);
            Assert.Equal(zones, b.nzones);
        }

        /// <summary>The detailed wizard with the Building dialog's boxes set (name, text, ...) and every step's defaults.</summary>
        static SimpleBuildingClass Wizard(out Ui ui, params string[] boxes)
        {
            SimpleBuildingClass b = null;
            ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnBuilding_Click");
                b = Ui.Field<SimpleBuildingControl>(eplus, "sbc").sbc;
            }, (f, n) =>
            {
                // boxes is read as name and value pairs, so it must hold an even number of
                // strings.
                if (f is SimpleBuildingForm) for (int i = 0; i < boxes.Length; i += 2) Ui.Set(f, boxes[i], boxes[i + 1]);
                if (f is TemplateStepForm) Ui.Click(f, "button4");
                else if (f is Form160) Ui.Click(f, "OKbutton");
                else return false;
                return true;
            });
            // b is sbc's building as it stands after the whole wizard has closed.
            return b;
        }

        [Fact]
        public void TwoStoreyTShapeHasTheFloorAreaAsked()
        {
            SimpleBuildingClass b = Wizard(out Ui ui, "sqft", "2000", "nstoreys", "2", "g_zonetype", "3", "g_nstoreys", "2");
            Assert.Empty(ui.Warnings);
            // Two T-shaped storeys of ten zones, 2,000 m2 in all.
            Assert.Equal(20, b.nzones);
            // Only the first 20 areas, one for each zone, are summed, and the total must fall
            // within 2 of the 2000 asked for.
            Assert.InRange(b.zoneareas.Take(20).Sum(), 1998, 2002);
        }

        [Fact]
        public void TwoStoreyRetailWithoutWindowsGoesThroughTheFiveZoneStep()
        {
            // No window boxes are set, so the retail five-zone path is taken with no windows.
            SimpleBuildingClass b = Wizard(out Ui ui, "buildingtype", "2", "nstoreys", "2", "g_zonetype", "0", "g_nstoreys", "2");
            Assert.Empty(ui.Warnings);
            Assert.Equal(10, b.nzones);
            // The second storey's first zone in the five-zone geometry fzb must have no windows on
            // surfaces[3].
            Assert.Equal(0, b.fzb.floors[1].zones[0].surfaces[3].nwindows);
        }

        [Fact]
        public void ThreeStoreyRetailLWithoutWindowsGoesThroughTheLShapeStep()
        {
            SimpleBuildingClass b = Wizard(out Ui ui, "buildingtype", "2", "nstoreys", "3", "sqft", "2000", "g_zonetype", "2", "g_nstoreys", "3");
            Assert.Empty(ui.Warnings);
            // Eight zones a storey, on the 2,000 m2 asked for.
            Assert.Equal(24, b.nzones);
            // The 24 zone areas must total 2000 to one decimal place.
            Assert.Equal(2000, b.zoneareas.Take(24).Sum(), 1);
        }

        [Fact]
        public void FiveZoneWizardPutsTheChosenSkylightsOnTheCoreRoof()
        {
            SimpleBuildingClass b = null;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnBuilding_Click");
                b = Ui.Field<SimpleBuildingControl>(eplus, "sbc").sbc;
            }, (f, n) =>
            {
                if (f is SimpleBuildingForm) { Ui.Set(f, "nstoreys", "1"); Ui.Set(f, "g_zonetype", "0"); Ui.Set(f, "g_nstoreys", "1"); }
                // The boxes ending in _4 set skylights for zone 4: two rows by three columns, each
                // 1.5 long and 1 wide.
                if (f is Form93) { Ui.Set(f, "sky_rows_4", "2"); Ui.Set(f, "sky_columns_4", "3"); Ui.Set(f, "sky_windowlength_4", "1.5"); Ui.Set(f, "sky_windowwidth_4", "1"); }
                if (f is TemplateStepForm) Ui.Click(f, "button4");
                else if (f is Form160) Ui.Click(f, "OKbutton");
                else return false;
                return true;
            });
            Assert.Empty(ui.Warnings);
            Assert.Equal(0, b.zbg.zonetype);
            Assert.Equal(5, b.nzones);
            Assert.Equal(3, b.fzb.topcolumns[4]);
            EPBuildingSurface_Detailed roof = b.fzb.floors[0].zones[4].surfaces[4];
            // Two rows times three columns gives 6 skylights on the roof of zone 4.
            Assert.Equal(6, roof.nwindows);
            // The x distance from vertex 1 to vertex 2 of the last skylight must equal the 1.5
            // length typed.
            Assert.Equal(1.5, roof.windows[5].vertex[2, 0] - roof.windows[5].vertex[1, 0], 6);
            // Zone 0's roof stays bare, so only the chosen zone receives skylights.
            Assert.Equal(0, b.fzb.floors[0].zones[0].surfaces[4].nwindows);
        }
            [Fact]
        public void SingleZoneWizardBuildsTheZoneWithItsSkylightsAndDaylightingPoint()
        {
            SimpleBuildingClass b = null;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnBuilding_Click");
                b = Ui.Field<SimpleBuildingControl>(eplus, "sbc").sbc;
            }, (f, n) =>
            {
                // Zone type 1 takes the single-zone path, answered in Form51; the storey box for
                // the zone-type geometry is not set here.
                if (f is SimpleBuildingForm) { Ui.Set(f, "nstoreys", "2"); Ui.Set(f, "g_zonetype", "1"); }
                if (f is Form51)
                {
                    // A 2 by 3 grid gives 6 skylights of length 2 and width 1.5, with the two
                    // parameters set to 5 and 2.
                    Ui.Set(f, "ntopwindows", "2"); Ui.Set(f, "mtopwindows", "3"); Ui.Set(f, "toplength", "2"); Ui.Set(f, "topwidth", "1.5");
                    Ui.Set(f, "topwindowparms_0", "5"); Ui.Set(f, "topwindowparms_1", "2");
                    Ui.Set(f, "d0_xfirstpoint", "20"); Ui.Set(f, "d0_yfirstpoint", "30");
                }
                if (f is TemplateStepForm) Ui.Click(f, "button4");
                else if (f is Form160) Ui.Click(f, "OKbutton");
                else return false;
                return true;
            });
            Assert.Empty(ui.Warnings);
            Assert.Equal(1, b.zbg.zonetype);
            Assert.Equal(1, b.nzones);
            Assert.Equal("Single Zone", b.zonenames[0]);
            Assert.Equal(b.zonenames[0], b.daylightcontrols[0].zonename);
            Assert.Equal(20, b.daylightcontrols[0].xfirstpoint);
            Assert.Equal(30, b.daylightcontrols[0].yfirstpoint);
            // The default 100 by 100 rectangle, with a 2 by 3 grid of 2 long skylights on its roof.
            EPBuildingSurface_Detailed roof = b.rsz.zone.surfaces[4];
            Assert.Equal(6, roof.nwindows);
            // The sixth skylight (index 5) starts at x = 13: the first starts at 5, and each
            // further column moves by the length 2 plus 2, twice.
            Assert.Equal(5 + (2 + 2) * 2, roof.windows[5].vertex[0, 0], 6);
            Assert.Equal(2, roof.windows[5].vertex[2, 0] - roof.windows[5].vertex[1, 0], 6);
            // The wall surfaces[0] carries ten windows from the step's defaults.
            Assert.Equal(10, b.rsz.zone.surfaces[0].nwindows);
        }

        [Fact]
        public void SingleZoneStepWithItsDefaultsGivesEverySurfaceAConstructionAndSavesAndRuns()
        {
            // A new folder with a unique name holds the saved model and the results of its run.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adeeap-" + Guid.NewGuid().ToString("N"))).FullName;
            SimpleBuildingClass b = null;
            // The answers are registered first (the Building box, each named step, the file path),
            // and then the button or menu that opens those dialogs is used.
            AdeeapRun.Ui.Run((ui, main) =>
            {
                AdeeapRun.Ui.Menu(main, "detailedToolStripMenuItem");
                ui.Building("g_zonetype", "1");
                foreach (string step in new[] { "Form92", "Form51", "Form22" }) ui.Expect(step, f => Ui.Click(f, "button4"));
                ui.Expect("Form160", f => Ui.Click(f, "OKbutton"));
                Ui.Click(main, "btnBuilding");
                b = Ui.Field<SimpleBuildingControl>(main, "sbc").sbc;
                // The model is saved as Zone.idf, and the run's Zone.txt is later read from the
                // same folder.
                ui.File(Path.Combine(dir, "Zone.idf"));
                AdeeapRun.Ui.Menu(main, "saveAsToolStripMenuItem");
                AdeeapRun.Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            // Library construction 4 on every surface and window construction 208 on every window, as the simple path sets them.
            Assert.All(b.rsz.zone.surfaces.Take(6), s => Assert.Equal("Exterior Envelope", s.constructionname));
            Assert.All(b.rsz.zone.surfaces.Take(4).SelectMany(s => s.windows.Take(s.nwindows)), w => Assert.Equal("Double Low-E 6mm Argon 13mm Clear 6mm", w.constructionname));
            // The first value in the run's summary must be positive.
            Assert.True(AdeeapRun.AdeeapRunTests.Summary(Path.Combine(dir, "Zone.txt"))[0] > 0);
            // The folder is removed only when every assertion before this line has passed.
            Directory.Delete(dir, true);
        }
    }
}
