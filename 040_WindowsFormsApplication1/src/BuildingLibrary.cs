using System;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Names and layers of the library's opaque constructions (NewMaterials.idf, or
    /// NewMaterialsIP.idf in IP units) and window constructions (NewWindowConstruct.idf or
    /// NewWindowConstructIP.idf), read from the working folder with ReadInMaterialsclass. A file
    /// that is missing leaves its list empty.
    /// </summary>
    internal class BuildingLibrary
    {
        public string[] constructions = new string[400];
        public string[] constructionslayers = new string[400];
        public int nconstructions;
        public string[] windows = new string[300];
        public string[] windowslayers = new string[300];
        public int nwindows;

        public BuildingLibrary(bool si)
        {
            ReadInMaterialsclass rd = new ReadInMaterialsclass();
            string materials = si ? "NewMaterials.idf" : "NewMaterialsIP.idf";
            string windowfile = si ? "NewWindowConstruct.idf" : "NewWindowConstructIP.idf";
            if (File.Exists(materials))
            {
                rd.readingeneralconstructiondata(materials);
                nconstructions = rd.nconstructions;
                for (int i = 0; i < nconstructions; i++)
                {
                    constructions[i] = rd.Constructions[i].name;
                    constructionslayers[i] = string.Join(", ", Array.FindAll(rd.Constructions[i].layers, s => s != null));
                }
            }
            if (File.Exists(windowfile))
            {
                rd.readinwindowconstructions(windowfile);
                nwindows = rd.nwindowconstructions;
                for (int i = 0; i < nwindows; i++)
                {
                    windows[i] = rd.windowconstructions[i].name;
                    windowslayers[i] = string.Join(", ", Array.FindAll(rd.windowconstructions[i].layers, s => s != null));
                }
            }
        }
    }
}
