using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Performance data of a water-to-air heat pump cooling coil; OK writes the fields straight
    /// into the coil object it was handed.
    /// </summary>
    public class Form135 : EditDataForm
    {
        public Form135()
        {
            Text = "Cooling Coil Performance";
            Name = "Form135";
        }

        public void SetData(EPcoolingcoilwatertoairhppe coil)
        {
            fields.AddObject(coil, "", "Cooling Coil");
        }
    }
}
