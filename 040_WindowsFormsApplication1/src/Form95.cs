using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Plant editor of the plant list: the settings of each plant of the plant set it is handed.
    /// </summary>
    public class Form95 : EditDataForm
    {
        private Allplants ap;

        public Form95()
        {
            Text = "Plants";
            Name = "Form95";
        }

        public void setdata(Allplants inap)
        {
            ap = inap;
            for (int i = 0; i < ap.nplants; i++)
            {
                fields.AddObject(ap.plants[i], "plant" + i + "_", "Plant " + (i + 1));
            }
        }

        public Allplants getdata()
        {
            return ap;
        }
    }
}
