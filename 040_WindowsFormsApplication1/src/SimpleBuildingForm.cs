using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// First building step: building type, storeys, floor area, shape and orientation, the zone
    /// geometry choice and the compliance rotation. Getchange tells whether any of them changed, so
    /// the caller regenerates the geometry and loads only then.
    /// </summary>
    public class SimpleBuildingForm : TemplateStepForm
    {
        public SimpleBuildingForm()
        {
            Text = "Building";
            Name = "SimpleBuildingForm";
        }

        private EPsimplebuilding data;
        private EPBuilding building;
        private zonebasicgeometry zbg;
        private complianceobject compliance;
        private bool si;
        private string before;

        public void SetData(EPsimplebuilding input, EPBuilding input2, bool insi, zonebasicgeometry inzbg, complianceobject incompliance)
        {
            data = input;
            building = input2;
            zbg = inzbg;
            compliance = incompliance;
            si = insi;
            forward = false;
            fields.AddObject(data, "", "Building");
            fields.AddObject(zbg, "g_", "Zones");
            fields.AddObject(compliance, "c_", "Compliance");
            before = snapshot();
        }

        private string snapshot()
        {
            return data.buildingtype + "|" + data.nstoreys + "|" + data.sqft + "|" + data.lengthratio + "|" + data.widthratio + "|" + data.orientation + "|" + zbg.zonetype + "|" + zbg.nstoreys + "|" + zbg.plenum + "|" + zbg.basement;
        }

        public EPsimplebuilding GetData()
        {
            return data;
        }

        public EPBuilding GetData2()
        {
            return building;
        }

        public zonebasicgeometry GetData3()
        {
            return zbg;
        }

        public complianceobject GetData4()
        {
            return compliance;
        }

        public bool Getchange()
        {
            return snapshot() != before;
        }
    }
}
