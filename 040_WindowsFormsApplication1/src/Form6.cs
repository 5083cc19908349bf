using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Windows step: shows the library's window constructions.
    /// </summary>
    public class Form6 : TemplateStepForm
    {
        public Form6()
        {
            Text = "Windows";
            Name = "Form6";
        }

        private bool si;

        /// <summary>
        /// Lists the library's window constructions (NewWindowConstruct.idf file in SI units, NewWindowConstructIP.idf in IP units, read from the working
        /// folder), with the layers of each.
        /// </summary>
        public void SetData(bool insi)
        {
            si = insi;
            forward = false;
            BuildingLibrary library = new BuildingLibrary(si);
            fields.AddHeading("Library window constructions");
            for (int i = 0; i < library.nwindows; i++)
            {
                fields.AddHeading(library.windows[i] + ": " + library.windowslayers[i]);
            }
        }
    }
}
