using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Constructions step: shows the library's opaque constructions.
    /// </summary>
    public class Form2 : TemplateStepForm
    {
        public Form2()
        {
            Text = "Constructions";
            Name = "Form2";
        }

        private bool si;

        /// <summary>
        /// Lists the library's constructions (NewMaterials.idf file in SI units, NewMaterialsIP.idf in IP units, read from the working
        /// folder), with the layers of each.
        /// </summary>
        public void SetData(bool insi)
        {
            si = insi;
            forward = false;
            BuildingLibrary library = new BuildingLibrary(si);
            fields.AddHeading("Library constructions");
            for (int i = 0; i < library.nconstructions; i++)
            {
                fields.AddHeading(library.constructions[i] + ": " + library.constructionslayers[i]);
            }
        }
    }
}
