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
            before = snapshot();
            // A building not yet described (no storeys) starts as the form's defaults: a one-storey
            // 10,000 ft2 office, 1.5 times as long as wide, facing north, five zones.
            if (data.nstoreys <= 0)
            {
                data.buildingtype = 0;
                data.nstoreys = 1;
                data.sqft = 929.03;
                data.sqftperton = 27.87;
                data.tons = Math.Round(data.sqft / data.sqftperton, 1);
                data.lengthratio = 1.5;
                data.widthratio = 1.0;
                data.orientation = 0;
                zbg.zonetype = 0;
                zbg.nstoreys = 1;
            }
            fields.filled = new[] { "nstoreys", "sqft" };
            fields.AddObject(data, "", "Building");
            fields.AddObject(zbg, "g_", "Zones");
            fields.AddObject(compliance, "c_", "Compliance");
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
