/*
 * Shows the chosen system's flow type, system type index, supply air temperature difference, room
 * temperature and cooling, heating and reheat coil types as text fields, and writes them back when
 * every field passes its range check. SetData picks the system by index, fills its own soilprops
 * from insprops through equatesoilprops, and fills the fields; it must run before the dialog is
 * shown. The checks run in field order and stop at the first failure, so nothing is written unless
 * all seven pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Edits the type and main settings of the system at index which: its flow type and system
    /// index (set through setSystemType), supply air temperature difference, room temperature and
    /// coil types. GetData hands back the whole systems array.
    /// </summary>
    public class SystemTypeForm : FieldsDialog
    {
        private SystemDatas[] systems;
        private int whichsystem;
        private Size passsize;
        private SoilProps soilprops = new SoilProps();
        private TextBox tbFlowType;
        private TextBox tbSystemIndex;
        private TextBox tbSupplyTempDiff;
        private TextBox tbRoomTemp;
        private TextBox tbCoolingCoil;
        private TextBox tbHeatingCoil;
        private TextBox tbReheatCoil;

        public SystemTypeForm()
        {
            Text = "System Type";
            tbFlowType = AddField("tbFlowType", "Flow type (0 constant, 1 variable volume)");
            tbSystemIndex = AddField("tbSystemIndex", "System type index");
            tbSupplyTempDiff = AddField("tbSupplyTempDiff", "Supply air temperature difference, F");
            tbRoomTemp = AddField("tbRoomTemp", "Room temperature, F");
            tbCoolingCoil = AddField("tbCoolingCoil", "Cooling coil type");
            tbHeatingCoil = AddField("tbHeatingCoil", "Heating coil type");
            tbReheatCoil = AddField("tbReheatCoil", "Reheat coil type");
        }

        public void SetData(string[] snames, string[] znames, SystemDatas[] insystems, int nzones, int nsystems, int which, Size newsize, SoilProps insprops)
        {
            systems = insystems;
            whichsystem = which;
            passsize = newsize;
            soilprops.equatesoilprops(insprops);
            // which must be a valid index into insystems; the title uses snames at the same index.
            SystemDatas sys = systems[whichsystem];
            Text = "System Type: " + snames[whichsystem];
            tbFlowType.Text = sys.dsAirSys.flowType.ToString();
            tbSystemIndex.Text = sys.dsAirSys.systemIndex.ToString();
            tbSupplyTempDiff.Text = sys.dsAirSys.SupplyTempDiff.ToString();
            // SetPoint[1] is the slot shown and saved as room temperature; other SetPoint entries
            // are left alone.
            tbRoomTemp.Text = sys.dsAirSys.Air1.SetPoint[1].ToString();
            tbCoolingCoil.Text = sys.dsCCoil.coilType.ToString();
            tbHeatingCoil.Text = sys.dsHCoil.coilType.ToString();
            tbReheatCoil.Text = sys.dsRHCoil.coilType.ToString();
            OKtoggle = false;
        }

        public SystemDatas[] GetData()
        {
            return systems;
        }

        protected override bool AcceptFields()
        {
            double flow, index, tempdiff, roomtemp, ccoil, hcoil, rhcoil;
            if (!FieldCheck.Number(tbFlowType.Text, "Flow type", 0, 1, out flow) ||
                !FieldCheck.Number(tbSystemIndex.Text, "System type index", 0, 99, out index) ||
                !FieldCheck.Number(tbSupplyTempDiff.Text, "Supply air temperature difference", 0, 100, out tempdiff) ||
                !FieldCheck.Number(tbRoomTemp.Text, "Room temperature", 32, 120, out roomtemp) ||
                !FieldCheck.Number(tbCoolingCoil.Text, "Cooling coil type", 0, 99, out ccoil) ||
                !FieldCheck.Number(tbHeatingCoil.Text, "Heating coil type", 0, 99, out hcoil) ||
                !FieldCheck.Number(tbReheatCoil.Text, "Reheat coil type", 0, 99, out rhcoil))
            {
                return false;
            }
            SystemDatas sys = systems[whichsystem];
            // Flow type and system index go in together through setSystemType rather than as
            // separate fields. Both are cut to whole numbers first, so a flow type of 0.9 becomes
            // 0.
            sys.dsAirSys.setSystemType((int)flow, (int)index);
            sys.dsAirSys.SupplyTempDiff = tempdiff;
            sys.dsAirSys.Air1.SetPoint[1] = roomtemp;
            // Coil types are cut to whole numbers the same way, so 2.5 is stored as 2.
            sys.dsCCoil.coilType = (int)ccoil;
            sys.dsHCoil.coilType = (int)hcoil;
            sys.dsRHCoil.coilType = (int)rhcoil;
            return true;
        }
    }
}
