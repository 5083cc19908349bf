/*
 * Holds fixed-size arrays of zones and surfaces and writes every populated zone to a stream.
 * writeoutrsz walks the zones in index order. For each zone it writes the zone, then each of its
 * surfaces, then each surface's windows, and after each window that window's shading control when
 * one is set.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class readinidfzones
    {
        public EPZone[] zones = new EPZone[100];
        public EPBuildingSurface_Detailed[] Floorsurfaces = new EPBuildingSurface_Detailed[100];
        public EPBuildingSurface_Detailed[] exteriorwalls = new EPBuildingSurface_Detailed[400];

        public void writeoutrsz(StreamWriter sw, double version)
        {
            //this writes out all of the zones, with their surfaces, subsurfaces, and shading controls

            for (int i = 0; i < 100; i++)
            {
                // Empty slots are skipped, so zones need not be packed from index 0.
                if (zones[i] != null)
                {
                    zones[i].writeout(sw, version);
                    for (int j = 0; j < zones[i].nsurfaces; j++)
                    {
                        zones[i].surfaces[j].writeout(sw);
                        sw.WriteLine();
                        for (int k = 0; k < zones[i].surfaces[j].nwindows; k++)
                        {
                            zones[i].surfaces[j].windows[k].writeout(sw);
                            sw.WriteLine();
                            // Windows and shading controls are parallel arrays indexed by k, and a
                            // control with shadingtype 0 is treated as absent and not written.
                            if (zones[i].surfaces[j].shadingcontrols[k] != null)
                                if (zones[i].surfaces[j].shadingcontrols[k].shadingtype != 0)
                                {
                                    zones[i].surfaces[j].shadingcontrols[k].writeout(sw);
                                    sw.WriteLine();
                                }
                        }
                    }  //going through each building surface
                }  //checking to see if zone exists
            }  //going through each zone
        }
    }
}
