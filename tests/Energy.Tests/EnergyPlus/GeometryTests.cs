/*
 * Builds T- and L-shaped floor plates from the EnergyPlus library and checks the surface names,
 * vertices, areas, windows and boundary links they generate, then writes one wall and its window
 * as IDF text. Each floor test calls setparameters, setupnomenclature, setupvertices and
 * setupwindows in that order, and some names are checked between the second and third calls. The
 * last test fills a five-vertex wall by hand to check the area routine on its own.
 */
using System.IO;
using EnergyPlusLibrary;
using Xunit;

namespace Energy.Tests.EnergyPlus
{
    public class GeometryTests
    {
        [Fact]
        public void TShapeFloorGetsExteriorWallsAndWindows()
        {
            var floor = new Tshapefloorwithplenum();
            floor.setparameters(30, 20, 3, 10, 0, 0, false, 0, 10, 10, 10);
            floor.setupnomenclature("F1");
            floor.setupvertices(30, 20, 10, 3, 0, 10, 10, 10);
            // Index 3 of the first zone's surfaces is its exterior wall, as the name assertion
            // confirms before the area is checked.
            EPBuildingSurface_Detailed wall = floor.zones[0].surfaces[3];
            Assert.Equal("F1_Perimeter 1_Exterior", wall.surfacename);
            Assert.Equal(30, wall.computearea2(), 6);   // 10 wide, 3 high

            int n = floor.nperimeterzones;
            var count = new int[n]; var height = new double[n]; var width = new double[n];
            // The arrays are sized from nperimeterzones, so every perimeter zone gets exactly one
            // window, 1.5 high and 2 wide.
            for (int i = 0; i < n; i++) { count[i] = 1; height[i] = 1.5; width[i] = 2; }
            floor.setupwindows(count, height, width, 0, 30, 20, 3, 10, 10, 10);
            EPfenestrationsurface window = wall.windows[0];
            Assert.Equal(1, wall.nwindows);
            Assert.Equal(14, window.vertex[0, 0]);      // centred: (10 - 2) / 2 + 10
            Assert.Equal(0.75, window.vertex[1, 2]);

            wall.constructionname = "Wall";
            window.constructionname = "Glass";
            var text = new StringWriter();
            // The writer sits on a memory stream: Flush moves its buffered text into the stream,
            // and rewinding to 0 lets a new reader take all of it back as one string.
            using (var sw = new StreamWriter(new MemoryStream()))
            {
                wall.writeout(sw);
                window.writeout(sw);
                sw.Flush();
                sw.BaseStream.Position = 0;
                text.Write(new StreamReader(sw.BaseStream).ReadToEnd());
            }
            string idf = text.ToString();
            // An exterior wall must carry Outdoors and SunExposed, and the window must be written
            // with the Window surface type.
            Assert.Contains("Outdoors,", idf);
            Assert.Contains("SunExposed,", idf);
            Assert.Contains("Window,          !- Surface Type", idf);
        }

        [Fact]
        public void LShapeFloorWithPlenumAndBasementGetsAllSurfacesAndClosedCores()
        {
            var floor = new Lshapefloorwithplenum();
            floor.setparameters(30, 20, 3, 4, 2, 1, true, 3, 10, 12);   // 13-surface plenum, basement
            floor.setupnomenclature("F1");
            // These names already exist after setupnomenclature, before any vertex has been set
            // up.
            Assert.Equal("F1_PlenumFloor_Core2", floor.plenum13.surfaces[14].surfacename);
            Assert.Equal("Basement levelCeiling_Core2", floor.bsmt.surfaces[13].surfacename);

            floor.setupvertices(30, 20, 4, 3, 0, 10, 12);
            EPBuildingSurface_Detailed core2wall = floor.zones[7].surfaces[1];   // faces perimeter 4
            // All four corners share one x, so this core wall is a flat plane facing the perimeter
            // zone.
            for (int k = 0; k < 4; k++)
                Assert.Equal(8, core2wall.vertex[k, 0]);                      // x = E2 - c

            // Only index 3 gets a window, and one array serves as both height and width, giving
            // 1.5 by 1.5 windows.
            var count = new[] { 0, 0, 0, 1, 0, 0 };
            var size = new[] { 1.5, 1.5, 1.5, 1.5, 1.5, 1.5 };
            floor.setupwindows(count, size, size, 0, 30, 20, 3, 10, 12);
            Assert.Equal(12, floor.zones[3].surfaces[3].windows[0].vertex[0, 0]);   // on the wall x = E2
        }

        [Fact]
        public void TShapePlenumFloorOverTheLastCoreFacesItsCeiling()
        {
            foreach (int layout in new[] { 1, 2 })   // 28- and 19-surface plenums
            {
                var floor = new Tshapefloorwithplenum();
                floor.setparameters(30, 20, 3, 10, layout, 1, false, 0, 10, 10, 10);
                floor.setupnomenclature("F1");
                // For both layouts, the ceiling of zones[9] and the plenum's last surface must
                // name each other as outside boundary object, linking the pair from either side.
                EPBuildingSurface_Detailed ceiling = floor.zones[9].surfaces[6];
                EPBuildingSurface_Detailed plenumfloor = floor.plenum.surfaces[floor.plenum.nsurfaces - 1];
                Assert.Equal(plenumfloor.surfacename, ceiling.outsideboundaryconditionobject);
                Assert.Equal(ceiling.surfacename, plenumfloor.outsideboundaryconditionobject);
            }
        }

        [Fact]
        public void GableWallListedFromItsApexHasItsFullArea()
        {
            var wall = new EPBuildingSurface_Detailed { nvertices = 5 };
            // The corners run from the apex down the left edge, along the base and up the right,
            // so the list starts at the peak rather than at a rectangle corner.
            double[,] corners = { { 5, 0, 5 }, { 0, 0, 3 }, { 0, 0, 0 }, { 10, 0, 0 }, { 10, 0, 3 } };
            for (int i = 0; i < 5; i++)
                for (int j = 0; j < 3; j++)
                    wall.vertex[i, j] = corners[i, j];
            Assert.Equal(40, wall.computearea2(), 6);   // 10 x 3 plus the 10 x 2 gable
        }
    }
}
