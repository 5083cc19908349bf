/*
 * A modal dialog for choosing one system's cooling coil setup: coil type, coil control, condenser
 * fan control, compressor type and ground or water source temperature set. SetData copies the
 * caller's record into theData, loads the compressor part-load tables from DXPLR1.TAB under the
 * global path, and then sets the radio buttons from the stored values. While the user clicks,
 * CheckedChanged handlers keep the current* fields and some theData fields in step. The OK button
 * runs InterfaceToSystem, which writes the choices back, attaches the matching compressor table
 * and, for DX coil types, recomputes the DX defaults. Callers must call SetData before showing the
 * dialog, then read OKtoggle, GetData and GetData2.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using ZoneLoadsLib;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
	public partial class SimpleCoolingCoilForm : System.Windows.Forms.Form
    {
		#region data members
        /// <summary>
        /// Coil type shown on the form, as an iCoolingCoils value cast to int; the coil-type
        /// handlers update it.
        /// </summary>
        int currentcoiltype;
        int currentcoilcontrol;
        int currentfancontrol;
        /// <summary>
        /// Set true only by the OK button. Both buttons close the dialog with DialogResult.Cancel,
        /// so callers learn the outcome from this flag and not from the dialog result.
        /// </summary>
        public Boolean OKtoggle;
        double coiltempmax;
        /// <summary>
        /// Index into fantags from 0 to 10, set by the compressor radio handlers in the same order
        /// as the fantags entries.
        /// </summary>
        int currentcompressor;
        DataSysCCoilDatas theData = new DataSysCCoilDatas();
        /// <summary>
        /// Condenser fan and pump kW per ton, one slot per condenser type: 0 air cooled, 1 water
        /// cooled, 2 well water, 3 evaporative, 4 water source, 5 ground source. A coil-type
        /// handler copies its slot into theData when that type is picked.
        /// </summary>
        double[] fankw = new Double[6];
        double[] pumpkw = new Double[6];
        String enpcpath;
        /// <summary>
        /// Compressor labels. Each one must equal a record name read from DXPLR1.TAB, single quotes
        /// included, for a match to be found.
        /// </summary>
        string[] fantags = new string[11];
        int linenumdx = 0;
        /// <summary>
        /// After loading, this is the number of records that reached their closing line. Only those
        /// records are searched by selectcompressordata.
        /// </summary>
        int dxplrindex = 0;
        int dxcount = 0;
        /// <summary>
        /// These arrays have room for 40 records. A file with more records would run past their
        /// bounds.
        /// </summary>
        string[] dxplrname = new string[40];
        System.Text.StringBuilder[] dxplrinfo = new System.Text.StringBuilder[40];
        int[] dxplrlinenum = new int[40];
        int[] dxplrlinenum2 = new int[40];
        double[,,] dxplrtabledata = new double[40, 2, 15];
        /// <summary>
        /// Ground temperature choice from 0 to 3, mapping in order to the default, shallow, medium
        /// and deep radio buttons.
        /// </summary>
        int whichgroundtemps = 0;

        #endregion
        #region constructors
        public SimpleCoolingCoilForm()
		{
		    InitializeComponent();
		}
		#endregion
        #region methods
        /// <summary>
        /// Copies the caller's record field by field, clamps the ramp floor temperature, seeds the
        /// kW tables, loads the compressor tables and fills the controls. The steps must run in
        /// this order: the table path must be set before the file is read, and the tables must be
        /// loaded before the controls are filled.
        /// </summary>
        public void SetData(DataSysCCoilDatas inData, double tempmax, int ingtemps)
		{
            whichgroundtemps = ingtemps;
            theData.coilType = inData.coilType;
            theData.controlType = inData.controlType;
            currentcoiltype = theData.coilType;
            currentcoilcontrol = theData.controlType;
            theData.SystemName = inData.SystemName;
            // Copies both rows of the schedule flags for each of the 12 months.
            for (int i=0;i<12;++i)
            {
                theData.Sched.IsOn[0,i] = inData.Sched.IsOn[0,i];
                theData.Sched.IsOn[1,i] = inData.Sched.IsOn[1,i];
            }
            theData.HeatPump.SystemName = inData.HeatPump.SystemName;
            theData.HeatPump.HPDataSets = inData.HeatPump.HPDataSets;
            theData.HeatPump.HPShutOffTemp = inData.HeatPump.HPShutOffTemp;
            theData.HeatPump.HeatPumpFlag = inData.HeatPump.HeatPumpFlag;
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 10; ++j)
                {
                    theData.HeatPump.Value[i, j] = inData.HeatPump.Value[i, j];
                }
            }
            theData.WWSched.SystemName = inData.WWSched.SystemName;
            for (int i = 0; i < 12; ++i)
            {
                theData.WWSched.data[i] = inData.WWSched.data[i];
            }
            theData.Ramp.FloorCoilTemp = inData.Ramp.FloorCoilTemp;
            theData.Ramp.FloorOutsideTemp = inData.Ramp.FloorOutsideTemp;
            theData.Ramp.TopcoilTemp = inData.Ramp.TopcoilTemp;
            theData.Ramp.TopOutsideTemp = inData.Ramp.TopOutsideTemp;
            // The DX system name comes from the top-level name just copied, not from inData.DX.
            theData.DX.SystemName = theData.SystemName;
            coiltempmax = tempmax;
            // For example, with tempmax 55 and a stored floor coil temperature of 58, the floor
            // becomes 55. Values at or below the maximum are kept.
            if (theData.Ramp.FloorCoilTemp > coiltempmax)
            {
                theData.Ramp.FloorCoilTemp = coiltempmax;
            }
            for (int i = 0; i < 17; ++i)
            {
                theData.DX.DirectX.Value[i] = inData.DX.DirectX.Value[i];
            }
            theData.DX.DirectX.condenserfancontrol = inData.DX.DirectX.condenserfancontrol;
            theData.DX.DirectX.condenserkwperton = inData.DX.DirectX.condenserkwperton;
            theData.DX.DirectX.condenserpumpkwperton = inData.DX.DirectX.condenserpumpkwperton;
            currentfancontrol = inData.DX.DirectX.condenserfancontrol;
            theData.DX.Weather.OutsideDryBulbMax = inData.DX.Weather.OutsideDryBulbMax;
            theData.DX.Weather.OutsideDryBulbMin = inData.DX.Weather.OutsideDryBulbMin;
            theData.DX.Weather.OutsideWetBulbMax = inData.DX.Weather.OutsideWetBulbMax;
            theData.DX.DXPLRatios.dxplrname = inData.DX.DXPLRatios.dxplrname;
            theData.DX.SSTData.coiltype = inData.DX.SSTData.coiltype;
            theData.DX.SSTData.floorcoiltemp = inData.DX.SSTData.floorcoiltemp;
            theData.DX.SSTData.supplyfanefficiency = inData.DX.SSTData.supplyfanefficiency;
            theData.DX.SSTData.supplyfantotalpressure = inData.DX.SSTData.supplyfantotalpressure;
            theData.DX.SSTData.systemindex = inData.DX.SSTData.systemindex;
            theData.DX.DXPLRatios.dxplrinfo = inData.DX.DXPLRatios.dxplrinfo;

            // Built-in defaults for each condenser type slot. SystemToInterface replaces only the
            // slot of the stored coil type with the saved values.
            fankw[0] = 0.032423424;
            fankw[1] = 0.0142208;
            fankw[2] = 0.0;
            fankw[3] = 0.0142208;
            fankw[4] = 0.0;
            fankw[5] = 0.0;
            pumpkw[0] = 0.0;
            pumpkw[1] = 0.0142208;
            pumpkw[2] = 0.019909120000000002;
            pumpkw[3] = 0.0041240320000000006;
            pumpkw[4] = 0.019909120000000002;
            pumpkw[5] = 0.019909120000000002;
            setupenpcpath();
            // Reads DXPLR1.TAB from enpcpath. A missing file or a non-numeric count or table token
            // throws out of SetData before the controls are filled.
            loaddxplrtables();
            // Reset so that closing the dialog any way other than OK reads as not confirmed.
            OKtoggle = false;
            CopyDataIn();
        }
        public int GetData2()
        {
            return whichgroundtemps;
        }
        public DataSysCCoilDatas GetData()
        {
            return theData;
        }
        /// <summary>
        /// Shows the system name, builds the compressor labels and then sets the radio buttons. The
        /// labels must exist before setupcompressorradio compares against them.
        /// </summary>
        private void CopyDataIn()
        {
            sname.Text = theData.SystemName;
            setfantags();
            SystemToInterface();
        }
        private void setfantags()
        {
            fantags[0] = "'Scrolls 1-STD + 1-STD'";
            fantags[1] = "'Scrolls 1-HGB +1-STD'";
            fantags[2] = "'Scrolls 1 Digital + 1STD'";
            fantags[3] = "'Scrolls 1 Digital + 1 Digital'";
            fantags[4] = "'Two Recip'";
            fantags[5] = "'Two Screw'";
            fantags[6] = "'One Scroll w HGB'";
            fantags[7] = "'One Scroll w Cycling'";
            fantags[8] = "'One Scroll w Digital'";
            fantags[9] = "'One Screw'";
            fantags[10] = "'One Recip'";
        }
        /// <summary>
        /// Pushes the stored choices into the radio groups. Checking a button runs its handler, and
        /// the handler writes back into theData and the current* fields.
        /// </summary>
        private void SystemToInterface()
        {
            if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.ChilledWater)
            {
                rbChilledWater.Checked = true;
            }
            else if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.AirCooled)
            {
                // The slot is filled from theData before the button is checked, because the
                // handler copies that slot back into theData. The saved kW values therefore
                // survive the handler.
                fankw[0] = theData.DX.DirectX.condenserkwperton;
                pumpkw[0] = theData.DX.DirectX.condenserpumpkwperton;
                rbAirCooled.Checked = true;

               
            }
            else if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WaterCooled)
            {
                fankw[1] = theData.DX.DirectX.condenserkwperton;
                pumpkw[1] = theData.DX.DirectX.condenserpumpkwperton;
                rbWaterCooled.Checked = true;
            }
            else if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WellWater)
            {
                fankw[2] = theData.DX.DirectX.condenserkwperton;
                pumpkw[2] = theData.DX.DirectX.condenserpumpkwperton;
                rbWellWater.Checked = true;
            }
            else if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.Evaporative)
            {
                fankw[3] = theData.DX.DirectX.condenserkwperton;
                pumpkw[3] = theData.DX.DirectX.condenserpumpkwperton;
                rbEvapCondenser.Checked = true;
            }
            else if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WaterSource)
            {
                fankw[4] = theData.DX.DirectX.condenserkwperton;
                pumpkw[4] = theData.DX.DirectX.condenserpumpkwperton;
                radioButton4.Checked = true;
            }
            else if (currentcoiltype == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.GroundSource)
            {
                fankw[5] = theData.DX.DirectX.condenserkwperton;
                pumpkw[5] = theData.DX.DirectX.condenserpumpkwperton;
                radioButton5.Checked = true;
            }
            // A value outside 0 to 3 leaves every ground temperature button unchecked.
            if (whichgroundtemps == 0)
            {
                radioButton6.Checked = true;
            }
            else if (whichgroundtemps == 1)
            {
                radioButton7.Checked = true;
            }
            else if (whichgroundtemps == 2)
            {
                radioButton8.Checked = true;
            }
            else if (whichgroundtemps == 3)
            {
                radioButton9.Checked = true;
            }
            if (currentcoilcontrol == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.FixedSetpoint)
            {
                rbFixedSetpoint.Checked = true;
            }
            else if (currentcoilcontrol == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.OAreset)
            {
                rbOutsideReset.Checked = true;
            }
            else if (currentcoilcontrol == (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.ZoneReset)
            {
                rbZoneReset.Checked = true;
            }
            // currentfancontrol may already have been changed above. Every coil-type handler
            // except air cooled sets it to OnOffWithComp, so for those types this block sees that
            // value and not the one from SetData.
            if (currentfancontrol == (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp)
            {
                radioButton1.Checked = true;
            }
            else if (currentfancontrol == (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.Cycling)
            {
                radioButton2.Checked = true;
            }
            else if (currentfancontrol == (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.Speed)
            {
                radioButton3.Checked = true;
            }
            setupcompressorradio();
        }
        /// <summary>
        /// Reads the checked buttons back into theData. If no button in a group is checked, that
        /// theData field keeps its previous value.
        /// </summary>
        private void InterfaceToSystem()
        {
            if (rbChilledWater.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.ChilledWater;
            }
            else if (rbAirCooled.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.AirCooled;
            }
            else if (rbWaterCooled.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WaterCooled;
            }
            else if (rbWellWater.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WellWater;
            }
            else if (rbEvapCondenser.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.Evaporative;
            }
            else if (radioButton4.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WaterSource;
            }
            else if (radioButton5.Checked)
            {
                theData.coilType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.GroundSource;
            }
            // SSTData.coiltype mirrors coilType. The DX test below and DefaultMinSCT and
            // DefaultSCT read this copy.
            theData.DX.SSTData.coiltype = theData.coilType;
            if (rbFixedSetpoint.Checked)
            {
                theData.controlType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.FixedSetpoint;
            }
            else if (rbOutsideReset.Checked)
            {
                theData.controlType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.OAreset;
            }
            else if (rbZoneReset.Checked)
            {
                theData.controlType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.ZoneReset;
            }
            if (radioButton1.Checked)
            {
                theData.DX.DirectX.condenserfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
            }
            else if (radioButton2.Checked)
            {
                theData.DX.DirectX.condenserfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.Cycling;
            }
            else if (radioButton3.Checked)
            {
                theData.DX.DirectX.condenserfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.Speed;
            }
            // Looks up the compressor table for currentcompressor before the DX defaults are
            // computed.
            selectcompressordata();
            // The test compares iCoolingCoils values as integers, so every type whose value is
            // above ChilledWater gets the DX defaults. Air cooled, water cooled and the other
            // condenser types take this path, and chilled water does not.
            if (theData.DX.SSTData.coiltype > (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.ChilledWater)
            {
                theData.DX.DirectX.DXAdj1 = 0.2984;
                theData.DX.DirectX.DXAdj2 = 0.1334;
                theData.DX.DirectX.DXAdj3 = 34.603;
                theData.DX.DirectX.OldDXFLPR = 0.287331;
                // Value slots 1 and 2 take the outdoor dry-bulb and wet-bulb maximums before the
                // Default* calls run. The SST defaults use the system index, floor coil
                // temperature and supply fan data copied in SetData.
                theData.DX.DirectX.Value[1] = theData.DX.Weather.OutsideDryBulbMax;
                theData.DX.DirectX.Value[2] = theData.DX.Weather.OutsideWetBulbMax;
                theData.DX.DirectX.DefaultSST(theData.DX.SSTData.systemindex, theData.DX.SSTData.floorcoiltemp, theData.DX.SSTData.supplyfantotalpressure, theData.DX.SSTData.supplyfanefficiency);
                theData.DX.DirectX.DefaultMinSCT(theData.DX.SSTData.coiltype);
                theData.DX.DirectX.DefaultSCT(theData.DX.SSTData.coiltype);
                theData.DX.DirectX.DefaultFLPR();
                theData.DX.DirectX.DefaultPowerCurve();
            }
        }
        /// <summary>
        /// Writes to theData as soon as the button is selected, not only on OK. InterfaceToSystem
        /// applies the same mapping again.
        /// </summary>
        private void rbFixedSetpoint_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbFixedSetpoint.Checked)
            {
                theData.controlType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.FixedSetpoint;
            }
        }
        private void rbOutsideReset_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbOutsideReset.Checked)
            {
                theData.controlType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.OAreset;
            }
        }
        private void rbZoneReset_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbZoneReset.Checked)
            {
                theData.controlType = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoilsControls.ZoneReset;
            }
        }
        /// <summary>
        /// Commits the on-screen choices only after setting OKtoggle.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            OKtoggle = true;
            InterfaceToSystem();
        }
        private void button4_Click(object sender, System.EventArgs e)
        {
            OKtoggle = false;
        }
        /// <summary>
        /// Air cooled is the one type that enables both the compressor group and the condenser fan
        /// group, and it leaves the fan control choice as it was.
        /// </summary>
        private void rbAirCooled_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbAirCooled.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.AirCooled;
                theData.DX.DirectX.condenserkwperton = fankw[0];
                theData.DX.DirectX.condenserpumpkwperton = pumpkw[0];
                groupBox3.Enabled = true;
                groupBox4.Enabled = true;
            }
        }

        /// <summary>
        /// Chilled water uses no compressor or condenser fan, so both groups are disabled and fan
        /// control is forced to on-off with the compressor.
        /// </summary>
        private void rbChilledWater_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbChilledWater.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.ChilledWater;
                groupBox3.Enabled = false;
                groupBox4.Enabled = false;
                currentfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
                radioButton1.Checked = true;
            }
        }

        /// <summary>
        /// Water-cooled condensers load slot 1 kW values and keep the compressor choice, but the
        /// condenser fan group is disabled and fan control is forced to on-off. The well water,
        /// evaporative and water source handlers follow the same pattern with their own slots.
        /// </summary>
        private void rbWaterCooled_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbWaterCooled.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WaterCooled;
                theData.DX.DirectX.condenserkwperton = fankw[1];
                theData.DX.DirectX.condenserpumpkwperton = pumpkw[1];
                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
                currentfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
                radioButton1.Checked = true;
            }
        }

        private void rbWellWater_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbWellWater.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WellWater;
                theData.DX.DirectX.condenserkwperton = fankw[2];
                theData.DX.DirectX.condenserpumpkwperton = pumpkw[2];
                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
                currentfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
                radioButton1.Checked = true;
            }
        }

        private void rbEvapCondenser_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbEvapCondenser.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.Evaporative;
                theData.DX.DirectX.condenserkwperton = fankw[3];
                theData.DX.DirectX.condenserpumpkwperton = pumpkw[3];
                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
                currentfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
                radioButton1.Checked = true;
            }
        }
        /// <summary>
        /// Returns the directory of the running assembly. Remove(0, 6) drops the first six
        /// characters of the directory string, the scheme prefix that CodeBase's file URI leaves
        /// before the drive path.
        /// </summary>
        string setpath()
        {
            String tpath = Assembly.GetExecutingAssembly().GetName().CodeBase;
            String mpath = System.IO.Path.GetDirectoryName(tpath);
            return mpath.Remove(0, 6);
        }
        void setupenpcpath()
        {
            enpcpath = GlobalENPCPath.globalenpcpath;
        }
        /// <summary>
        /// Selects the water source coil and commits it straight away, without OK or OKtoggle. It
        /// needs SetData to have run first, because the commit looks up the compressor tables and
        /// labels that SetData loads.
        /// </summary>
        public void changeto5()
        {
            radioButton4.Checked = true;
            InterfaceToSystem();
        }
        /// <summary>
        /// Parses DXPLR1.TAB as fixed 18-line records: a name line, a counts line, 15 table lines
        /// and one closing line. It fills the dxplr arrays and keeps the record text for later
        /// attachment to theData.
        /// </summary>
        void loaddxplrtables()
        {
            dxplrindex = 0;
            using (StreamReader readFile = new StreamReader(System.IO.Path.Combine(enpcpath,"DXPLR1.TAB")))
            {
                string line;
                while ((line = readFile.ReadLine()) != null)
                {
                    if (linenumdx == 0)
                    {
                        // Name lines are split only on tabs and runs of three spaces, so names
                        // with single spaces inside stay whole. The last non-empty token becomes
                        // the name, untrimmed.
                        string[] splittek = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        dxcount = 0;
                        foreach (string chars in splittek)
                        {
                            if (chars.Trim() != "" && chars.Trim() != " ")
                            {
                                dxplrname[dxplrindex] = chars;
                            }
                        }

                    }
                    else if (linenumdx == 1)
                    {
                        // A new text buffer starts at the counts line, so the stored record text
                        // leaves out the name line.
                        dxplrinfo[dxplrindex] = new System.Text.StringBuilder();
                        dxplrinfo[dxplrindex].AppendLine(line);
                        dxcount = 0;
                        // Counts lines also split on single spaces. The first token is the number
                        // of table rows and the second is stored in dxplrlinenum2.
                        string[] splittek = line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string chars in splittek)
                        {
                            if (chars.Trim() != "" && chars.Trim() != " ")
                            {
                                if (dxcount == 0)
                                {
                                    dxplrlinenum[dxplrindex] = System.Convert.ToInt32(chars);

                                }
                                if (dxcount == 1)
                                {
                                    dxplrlinenum2[dxplrindex] = System.Convert.ToInt32(chars);

                                }
                            }
                            ++dxcount;
                        }

                    }
                    else if (linenumdx <= 16)
                    {
                        dxplrinfo[dxplrindex].AppendLine(line);
                        dxcount = 0;
                        string[] splittek = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string chars in splittek)
                        {
                            if (chars.Trim() != "" && chars.Trim() != " " && linenumdx <= dxplrlinenum[dxplrindex] + 1)
                            {
                                dxplrtabledata[dxplrindex, dxcount, linenumdx - 2] = System.Convert.ToDouble(chars);
                            }
                            ++dxcount;
                        }

                    }
                    else
                    {
                        ++dxplrindex;
                        linenumdx = -1;
                    }
                    ++linenumdx;
                }
            }
        }
        /// <summary>
        /// The compressor handlers do not test Checked, so they also run when a button is cleared.
        /// currentcompressor holds the index of whichever button raised the event last.
        /// </summary>
        private void rbScroll_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 0;
        }

        private void rbScrollHGB_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 1;
        }

        private void rbScroll1Digital_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 2;
        }

        private void rbScroll2Digital_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 3;
        }

        private void rbReciprocating_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 4;
        }

        private void rbScrew_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 5;
        }

        private void rb1ScrollHGB_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 6;
        }

        private void rb1ScrollCycling_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 7;
        }

        private void rb1ScrollDigital_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 8;
        }

        private void rb1Screw_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 9;
        }

        private void rb1recip_CheckedChanged(object sender, System.EventArgs e)
        {
            currentcompressor = 10;
        }
        /// <summary>
        /// Scans the loaded records for a name equal to the chosen label, and the last match wins.
        /// With no match, theData keeps its previous compressor name and table text.
        /// </summary>
        void selectcompressordata()
        {
            for (int i = 0; i < dxplrindex; ++i)
            {
                if (fantags[currentcompressor] == dxplrname[i])
                {
                    theData.DX.DXPLRatios.dxplrname = dxplrname[i];
                    theData.DX.DXPLRatios.dxplrinfo = dxplrinfo[i];
                }
            }
        }
        /// <summary>
        /// Finds the stored compressor name among the 11 labels. With no match, currentcompressor
        /// keeps its prior value, which is 0 on a new form, so the two standard scrolls button is
        /// checked.
        /// </summary>
        void setupcompressorradio()
        {
            for (int i = 0; i < 11; ++i)
            {
                if (theData.DX.DXPLRatios.dxplrname == fantags[i])
                {
                    currentcompressor = i;
                }
            }
            if (currentcompressor == 0)
            {
                rbScroll.Checked = true;
            }
            else if (currentcompressor == 1)
            {
                rbScrollHGB.Checked = true;
            }
            else if (currentcompressor == 2)
            {
                rbScroll1Digital.Checked = true;
            }
            else if (currentcompressor == 3)
            {
                rbScroll2Digital.Checked = true;
            }
            else if (currentcompressor == 4)
            {
                rbReciprocating.Checked = true;
            }
            else if (currentcompressor == 5)
            {
                rbScrew.Checked = true;
            }
            else if (currentcompressor == 6)
            {
                rb1ScrollHGB.Checked = true;
            }
            else if (currentcompressor == 7)
            {
                rb1ScrollCycling.Checked = true;
            }
            else if (currentcompressor == 8)
            {
                rb1ScrollDigital.Checked = true;
            }
            else if (currentcompressor == 9)
            {
                rb1Screw.Checked = true;
            }
            else if (currentcompressor == 10)
            {
                rb1recip.Checked = true;
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.WaterSource;
                theData.DX.DirectX.condenserkwperton = fankw[4];
                theData.DX.DirectX.condenserpumpkwperton = pumpkw[4];
                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
                currentfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
                radioButton1.Checked = true;
            }
        }

        /// <summary>
        /// Ground source sets currentfancontrol to OnOffWithComp but checks the Cycling button. The
        /// button state is what InterfaceToSystem later reads.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton5.Checked)
            {
                currentcoiltype = (int)ZoneLoadsLib.ConstantsWindow.iCoolingCoils.GroundSource;
                theData.DX.DirectX.condenserkwperton = fankw[5];
                theData.DX.DirectX.condenserpumpkwperton = pumpkw[5];
                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
                currentfancontrol = (int)ZoneLoadsLib.ConstantsWindow.iFanControlType.OnOffWithComp;
                radioButton2.Checked = true;
            }
        }

        /// <summary>
        /// As with the compressor handlers, the ground temperature handlers do not test Checked, so
        /// whichgroundtemps holds the index of whichever button raised the event last. GetData2
        /// returns it.
        /// </summary>
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            whichgroundtemps = 0;
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            whichgroundtemps = 1;
        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            whichgroundtemps = 3;
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            whichgroundtemps = 2;
        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
