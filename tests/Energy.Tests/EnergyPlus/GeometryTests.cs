/*
 * Builds one T-shaped floor with a plenum and sets up its names and vertices. It then gives every
 * perimeter zone one window 1.5 high and 2 wide. The checks fall on one surface of the first zone:
 * its name, its area of 10 × 3 = 30, where its window lands, and the EnergyPlus text that the wall
 * and window write.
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
            // Index 3 of zone 0 must be the exterior wall of perimeter zone 1, so any change to
            // the order in which surfaces are built moves the wall these assertions read.
            EPBuildingSurface_Detailed wall = floor.zones[0].surfaces[3];
            Assert.Equal("F1_Perimeter 1_Exterior", wall.surfacename);
            Assert.Equal(30, wall.computearea2(), 6);   // 10 wide, 3 high

            int n = floor.nperimeterzones;
            var count = new int[n]; var height = new double[n]; var width = new double[n];
            for (int i = 0; i < n; i++) { count[i] = 1; height[i] = 1.5; width[i] = 2; }
            floor.setupwindows(count, height, width, 0, 30, 20, 3, 10, 10, 10);
            EPfenestrationsurface window = wall.windows[0];
            Assert.Equal(1, wall.nwindows);
            Assert.Equal(14, window.vertex[0, 0]);      // centred: (10 - 2) / 2 + 10
            // 0.75 is (3 - 1.5) / 2, the gap left under a 1.5 high window centred in the 3 high
            // wall.
            Assert.Equal(0.75, window.vertex[1, 2]);

            wall.constructionname = "Wall";
            window.constructionname = "Glass";
            var text = new StringWriter();
            using (var sw = new StreamWriter(new MemoryStream()))
            {
                wall.writeout(sw);
                window.writeout(sw);
                sw.Flush();
                // After Flush, rewinding to position 0 lets the reader see everything both objects
                // wrote into the shared stream.
                sw.BaseStream.Position = 0;
                text.Write(new StreamReader(sw.BaseStream).ReadToEnd());
            }
            string idf = text.ToString();
            Assert.Contains("Outdoors,", idf);
            Assert.Contains("SunExposed,", idf);
            Assert.Contains("Window,          !- Surface Type", idf);
        }
    }
}
