/*
 * Runs a modal dialog that edits a cooling coil's settings: coil type, coil control, condenser fan
 * control, compressor arrangement and ground or water source temperature. SetData copies the
 * caller's DataSysCCoilDatas into the form's own theData and clamps the floor coil temperature. It
 * then loads part-load ratio tables from DXPLR1.TAB beside the assembly and selects the matching
 * radio buttons. The CheckedChanged handlers keep the current* fields and the condenser power
 * figures in step as the user clicks. OK sets OKtoggle and runs InterfaceToSystem, which writes
 * the radio choices back into theData and, for every non-chilled-water type, recomputes DX
 * defaults. SetData fills the fan tags and tables that both directions of the mapping read, so it
 * must come before any OK or changeto5 call.
 */
using ALVEREX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZoneLoadsLib;
using System.Text;
namespace ALVEREX
{
	public class SimpleCoolingCoilForm : Form
	{
		/// <summary>
		/// Coil type code 0–6 in the order chilled water, air cooled, water cooled, well water,
		/// evaporative condenser, water source heat pump, ground source heat pump, matching the
		/// radio buttons in groupBox1.
		/// </summary>
		private int currentcoiltype;
		
		/// <summary>
		/// Coil control code: 0 fixed setpoint, 1 outside air reset, 2 zone control reset.
		/// </summary>
		private int currentcoilcontrol;
		
		/// <summary>
		/// Condenser fan control code: 0 on-off with compressor, 1 cycling, 2 speed control; read
		/// only when SystemToInterface picks the fan radio button.
		/// </summary>
		private int currentfancontrol;
		
		/// <summary>
		/// Set true only by OK. Both buttons close the dialog with DialogResult.Cancel, so callers
		/// tell OK from Cancel through this flag.
		/// </summary>
		public bool OKtoggle = false;
		
		/// <summary>
		/// Upper limit that SetData applies to Ramp.FloorCoilTemp.
		/// </summary>
		private double coiltempmax;
		
		/// <summary>
		/// Index into fantags (0–12) of the selected compressor arrangement; selectcompressordata
		/// looks this tag up among the loaded table names.
		/// </summary>
		private int currentcompressor;
		
		/// <summary>
		/// Directory holding DXPLR1.TAB, set by setpath.
		/// </summary>
		private string enpcpath;
		
		/// <summary>
		/// Position of the current line inside an 18-line table record: 0 name, 1 header, 2–16
		/// rows, 17 separator.
		/// </summary>
		private int linenumdx;
		
		/// <summary>
		/// Record slot the loader is filling, 0 to 39.
		/// </summary>
		private int dxplrindex;
		
		/// <summary>
		/// Token counter within a line; selects the header field or the table column.
		/// </summary>
		private int dxcount;
		
		/// <summary>
		/// Ground or water temperature choice 0–3, tied to radioButton6 through radioButton9 and
		/// returned by GetData2.
		/// </summary>
		private int whichgroundtemps;
		
		private IContainer components;
		
		private GroupBox groupBox1;
		
		private RadioButton rbEvapCondenser;
		
		private RadioButton rbWellWater;
		
		private RadioButton rbWaterCooled;
		
		private RadioButton rbAirCooled;
		
		private RadioButton rbChilledWater;
		
		private GroupBox groupBox2;
		
		private RadioButton rbZoneReset;
		
		private RadioButton rbOutsideReset;
		
		private RadioButton rbFixedSetpoint;
		
		private Button button4;
		
		private Button button5;
		
		private TextBox sname;
		
		private Label label27;
		
		private GroupBox groupBox3;
		
		private RadioButton rbScroll2Digital;
		
		private RadioButton rbScroll1Digital;
		
		private RadioButton rbScrollHGB;
		
		private RadioButton rbScroll;
		
		private RadioButton rbScrew;
		
		private RadioButton rbReciprocating;
		
		private RadioButton rb1ScrollDigital;
		
		private RadioButton rb1ScrollCycling;
		
		private RadioButton rb1ScrollHGB;
		
		private RadioButton rb1Screw;
		
		private RadioButton rb1recip;
		
		private GroupBox groupBox4;
		
		private RadioButton radioButton3;
		
		private RadioButton radioButton2;
		
		private RadioButton radioButton1;
		
		private RadioButton radioButton4;
		
		private RadioButton radioButton5;
		
		private GroupBox groupBox5;
		
		private RadioButton radioButton8;
		
		private RadioButton radioButton7;
		
		private RadioButton radioButton6;
		
		private RadioButton radioButton9;
		
		/// <summary>
		/// Condenser fan kW per ton for each DX coil type, indexed by coil type minus one, so air
		/// cooled is slot 0 and ground source slot 5; chilled water has no slot. SystemToInterface
		/// overwrites the slot of the incoming type with its saved value, and each coil-type
		/// handler copies its slot into condenserkwperton.
		/// </summary>
		private double[] fankw = new double[6];
        /// <summary>
        /// Condenser pump kW per ton, indexed the same way as fankw.
        /// </summary>
        private double[] pumpkw = new double[6];
		
		/// <summary>
		/// The form's working copy: SetData fills it, the handlers and InterfaceToSystem edit it,
		/// and GetData hands back this instance.
		/// </summary>
		private DataSysCCoilDatas theData = new DataSysCCoilDatas();
		
		/// <summary>
		/// Thirteen compressor arrangement names, single quotes included, in currentcompressor
		/// order; they must equal the names read from DXPLR1.TAB for selectcompressordata to find a
		/// match.
		/// </summary>
		private string[] fantags = new string[13];
		
		/// <summary>
		/// Record names from the table file, one per record, up to 40.
		/// </summary>
		private string[] dxplrname = new string[40];
		
		private StringBuilder[] dxplrinfo = new StringBuilder[40];
		
		/// <summary>
		/// First header integer of each record: how many of the 15 row lines are parsed into
		/// dxplrtabledata.
		/// </summary>
		private int[] dxplrlinenum = new int[40];
		
		/// <summary>
		/// Second integer from each record's header line.
		/// </summary>
		private int[] dxplrlinenum2 = new int[40];

		/// <summary>
		/// Parsed rows per record, indexed as [record, column 0 or 1, row 0–14].
		/// </summary>
		private double[,,] dxplrtabledata = new double[40, 2, 15];
		
		private RadioButton rb2Step;
		
		private RadioButton rb2step1digital;
		
		public SimpleCoolingCoilForm()
		{
            InitializeComponent();
		}
		
		/// <summary>
		/// Copies each listed field of inData into theData, and the form then works only on
		/// theData. ingtemps selects the ground temperature radio, and tempmax caps the floor coil
		/// temperature.
		/// </summary>
		public void SetData(DataSysCCoilDatas inData, double tempmax, int ingtemps)
		{
            whichgroundtemps = ingtemps;
           
            theData.coilType = inData.coilType;
			
			theData.controlType = inData.controlType;
			
			currentcoiltype = theData.coilType;
			
			currentcoilcontrol = theData.controlType;
			
			theData.SystemName = inData.SystemName;

            for (int j = 0; j < 12; j++)
            {
                theData.Sched.IsOn[0,j] = inData.Sched.IsOn[0,j];
            }

            for (int i = 0; i < 12; i++)
            {
                theData.Sched.IsOn[1, i] = inData.Sched.IsOn[1, i]; 
            }

            theData.HeatPump.SystemName = inData.HeatPump.SystemName;
            theData.HeatPump.HPDataSets = inData.HeatPump.HPDataSets;
            theData.HeatPump.HPShutOffTemp = inData.HeatPump.HPShutOffTemp;
            theData.HeatPump.HeatPumpFlag = inData.HeatPump.HeatPumpFlag;

            for (int  j = 0; j < 3; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    theData.HeatPump.Value[j,i] = inData.HeatPump.Value[j,i];
                }
            }
           

            theData.WWSched.SystemName = inData.WWSched.SystemName;

            for (int i = 0; i < 12; i++)
            {
                theData.WWSched.data[i] = inData.WWSched.data[i];
            }

            theData.Ramp.FloorCoilTemp = inData.Ramp.FloorCoilTemp;
			
			theData.Ramp.FloorOutsideTemp = inData.Ramp.FloorOutsideTemp;
			
			theData.Ramp.TopcoilTemp = inData.Ramp.TopcoilTemp;
			
			theData.Ramp.TopOutsideTemp = inData.Ramp.TopOutsideTemp;
			
			// The DX section takes the system name from theData after it was copied, so both names
			// match.
			theData.DX.SystemName = theData.SystemName;
			
			coiltempmax = tempmax;
			
			// Example: with tempmax 55 and an incoming floor coil temperature of 58, the stored
			// value becomes 55; values at or below the cap are kept.
			if (theData.Ramp.FloorCoilTemp > coiltempmax)
			{
				theData.Ramp.FloorCoilTemp = coiltempmax;
			}
			
			for (int i = 0; i < 17; i++)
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
			
			// The default condenser powers are reset on every call; SystemToInterface then
			// replaces only the slot that belongs to the incoming coil type.
			fankw[0] = 0.032423424;
			
			fankw[1] = 0.0142208;
			
			fankw[2] = 0;
			
			fankw[3] = 0.0142208;
			
			fankw[4] = 0;
			
			fankw[5] = 0;
			
			pumpkw[0] = 0;
			
			pumpkw[1] = 0.0142208;
			
			pumpkw[2] = 0.0199091200000000018;
			
			pumpkw[3] = 0.00412403200000000046;
			
			pumpkw[4] = 0.0199091200000000018;
			
			pumpkw[5] = 0.0199091200000000018;
			
			// The path must be set before loaddxplrtables, which opens the table file from it; a
			// missing file makes the StreamReader throw.
			enpcpath = setpath();
			
			loaddxplrtables();
			
			OKtoggle = false;
			
			// CopyDataIn runs last because its radio selections fire handlers that read fankw and
			// pumpkw.
			CopyDataIn();
		}

        /// <summary>
        /// Returns the ground temperature choice as last set by the radioButton6–9 handlers.
        /// </summary>
        public int GetData2()
        {
            return whichgroundtemps;
        }

        /// <summary>
        /// Returns the form's own instance, not a copy. The handlers write controlType and
        /// condenser power directly, so those fields can change even when the user cancels.
        /// </summary>
        public DataSysCCoilDatas GetData()
		{
			return theData;
		}
		
		/// <summary>
		/// Fan tags must be filled before SystemToInterface, whose setupcompressorradio compares
		/// the stored table name against them.
		/// </summary>
		private void CopyDataIn()
		{
			sname.Text = theData.SystemName;
			
			setfantags();
			
			SystemToInterface();
		}
		
		/// <summary>
		/// Index i here is the compressor code used by the rb* handlers and setupcompressorradio;
		/// for example, 11 maps to rb2step1digital and 12 to rb2Step.
		/// </summary>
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
			
			fantags[11] = "'Scrolls 1 Digital + 1 2Step'";
			
			fantags[12] = "'Two Step Scroll w/o Hot Gas Bypass'";
		}
		
		/// <summary>
		/// Selecting a radio button here fires its CheckedChanged handler. For a DX type the
		/// matching fankw/pumpkw slot is loaded from the incoming data first, so the handler copies
		/// those same values back into condenserkwperton. Every coil-type handler except air cooled
		/// also sets currentfancontrol to 0 before the fan-control block below reads it.
		/// </summary>
		private void SystemToInterface()
		{
			if (currentcoiltype == 0)
			{
				rbChilledWater.Checked = true;
			}
			else if (currentcoiltype == 1)
			{
				fankw[0] = theData.DX.DirectX.condenserkwperton;
				
				pumpkw[0] = theData.DX.DirectX.condenserpumpkwperton;
				
				rbAirCooled.Checked = true;
			}
			else if (currentcoiltype == 2)
			{
				fankw[1] = theData.DX.DirectX.condenserkwperton;
				
				pumpkw[1] = theData.DX.DirectX.condenserpumpkwperton;
				
				rbWaterCooled.Checked = true;
			}
			else if (currentcoiltype == 3)
			{
				fankw[2] = theData.DX.DirectX.condenserkwperton;
				
				pumpkw[2] = theData.DX.DirectX.condenserpumpkwperton;
				
				rbWellWater.Checked = true;
			}
			else if (currentcoiltype == 4)
			{
				fankw[3] = theData.DX.DirectX.condenserkwperton;
				
				pumpkw[3] = theData.DX.DirectX.condenserpumpkwperton;
				
				rbEvapCondenser.Checked = true;
			}
			else if (currentcoiltype == 5)
			{
				fankw[4] = theData.DX.DirectX.condenserkwperton;
				
				pumpkw[4] = theData.DX.DirectX.condenserpumpkwperton;
				
				radioButton4.Checked = true;
			}
			else if (currentcoiltype == 6)
			{
				fankw[5] = theData.DX.DirectX.condenserkwperton;
				
				pumpkw[5] = theData.DX.DirectX.condenserpumpkwperton;
				
				radioButton5.Checked = true;
			}

            // A value outside 0–3 leaves all four ground temperature buttons as they are.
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
				
			if (currentcoilcontrol == 0)
			{
				rbFixedSetpoint.Checked = true;
			}
			else if (currentcoilcontrol == 1)
			{
				rbOutsideReset.Checked = true;
			}
			else if (currentcoilcontrol == 2)
			{
				rbZoneReset.Checked = true;
			}
			
			if (currentfancontrol == 0)
			{
				radioButton1.Checked = true;
			}
			else if (currentfancontrol == 1)
			{
				radioButton2.Checked = true;
			}
			else if (currentfancontrol == 2)
			{
				radioButton3.Checked = true;
			}

            // The compressor radio is set last, from the stored table name rather than from a
            // numeric code.
            setupcompressorradio();
		}
		
		/// <summary>
		/// Reverses SystemToInterface when the user commits. If no radio in a group is checked, the
		/// matching field keeps its previous value. Condenser kW per ton is not written here,
		/// because the coil-type handlers already set it when the button changed.
		/// </summary>
		private void InterfaceToSystem()
		{
            if (rbChilledWater.Checked)
            {
                theData.coilType = 0;
            }
            else if (rbAirCooled.Checked)
            {
                theData.coilType = 1;
            }
            else if (rbWaterCooled.Checked)
            {
                theData.coilType = 2;
            }
            else if (rbWellWater.Checked)
            {
                theData.coilType = 3;
            }
            else if (rbEvapCondenser.Checked)
            {
                theData.coilType = 4;
            }
            else if (radioButton4.Checked)
            {
                theData.coilType = 5;
            }
            else if (radioButton5.Checked)
            {
                theData.coilType = 6;
            }
				
			// SSTData.coiltype mirrors coilType, so the DX default routines below receive the same
			// code.
			theData.DX.SSTData.coiltype = theData.coilType;
            if (rbFixedSetpoint.Checked)
            {
                theData.controlType = 0;
            }
            else if (rbOutsideReset.Checked)
            {
                theData.controlType = 1;
            }
            else if (rbZoneReset.Checked)
            {
                theData.controlType = 2;
            }
				
			// The fan control buttons have no handlers, so their state is read only here.
			if (radioButton1.Checked)
			{
				theData.DX.DirectX.condenserfancontrol = 0;
			}
			else if (radioButton2.Checked)
			{
				theData.DX.DirectX.condenserfancontrol = 1;
			}
			else if (radioButton3.Checked)
			{
				theData.DX.DirectX.condenserfancontrol = 2;
			}
			
			// Stores the table name and text of the chosen compressor into DXPLRatios.
			selectcompressordata();
			
			// Any type above 0, which is every condenser and heat pump type except chilled water,
			// gets fresh DX adjustment constants and default curves. Value[1] and Value[2] take
			// the design maximum outdoor dry bulb and wet bulb before the Default routines are
			// called.
			if (theData.DX.SSTData.coiltype > 0)
			{
				theData.DX.DirectX.DXAdj1 = 0.2984;
				
				theData.DX.DirectX.DXAdj2 = 0.1334;
				
				theData.DX.DirectX.DXAdj3 = 34.603;
				
				theData.DX.DirectX.OldDXFLPR = 0.287331;
				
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
		/// Writes controlType at once, so the change reaches theData even if the dialog is later
		/// cancelled; the other two control handlers behave the same way.
		/// </summary>
		private void rbFixedSetpoint_CheckedChanged(object sender, EventArgs e)
		{
			if (rbFixedSetpoint.Checked)
			{
				theData.controlType = 0;
			}
		}
		
		private void rbOutsideReset_CheckedChanged(object sender, EventArgs e)
		{
			if (rbOutsideReset.Checked)
			{
				theData.controlType = 1;
			}
		}
		
		private void rbZoneReset_CheckedChanged(object sender, EventArgs e)
		{
			if (rbZoneReset.Checked)
			{
				theData.controlType = 2;
			}
		}
		
		/// <summary>
		/// The flag is set first, then the radio state is written into theData.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			OKtoggle = true;

            InterfaceToSystem();
		}
		
		/// <summary>
		/// Cancel leaves theData as the handlers left it; only the flag records the choice.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			OKtoggle = false;
		}
		
		/// <summary>
		/// Air cooled is the only type that enables the condenser fan control group, and the only
		/// one that keeps the current fan control choice.
		/// </summary>
		private void rbAirCooled_CheckedChanged(object sender, EventArgs e)
		{
			if (rbAirCooled.Checked)
			{
				currentcoiltype = 1;
				
				theData.DX.DirectX.condenserkwperton = fankw[0];
				
				theData.DX.DirectX.condenserpumpkwperton = pumpkw[0];

                groupBox3.Enabled = true;
                groupBox4.Enabled = true;
			}
		}
		
		/// <summary>
		/// Chilled water has no compressor or condenser, so both groups are disabled and fan
		/// control is reset to on-off; the condenser kW values in theData are left as they were.
		/// </summary>
		private void rbChilledWater_CheckedChanged(object sender, EventArgs e)
		{
			if (rbChilledWater.Checked)
			{
				currentcoiltype = 0;

                groupBox3.Enabled = false;
                groupBox4.Enabled = false;
				
				currentfancontrol = 0;
				
				radioButton1.Checked = true;
			}
		}
		
		/// <summary>
		/// Water cooled, well water and evaporative condenser share this pattern: they load their
		/// fankw/pumpkw slot, allow a compressor choice, and disable and reset fan control.
		/// </summary>
		private void rbWaterCooled_CheckedChanged(object sender, EventArgs e)
		{
			if (rbWaterCooled.Checked)
			{
				currentcoiltype = 2;
				
				theData.DX.DirectX.condenserkwperton = fankw[1];
				
				theData.DX.DirectX.condenserpumpkwperton = pumpkw[1];

                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
				
				currentfancontrol = 0;
				
				radioButton1.Checked = true;
			}
		}
		
		private void rbWellWater_CheckedChanged(object sender, EventArgs e)
		{
			if (rbWellWater.Checked)
			{
				currentcoiltype = 3;
				
				theData.DX.DirectX.condenserkwperton = fankw[2];
				
				theData.DX.DirectX.condenserpumpkwperton = pumpkw[2];

                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
				
				currentfancontrol = 0;
				
				radioButton1.Checked = true;
			}
		}
		
		private void rbEvapCondenser_CheckedChanged(object sender, EventArgs e)
		{
			if (rbEvapCondenser.Checked)
			{
				currentcoiltype = 4;
				
				theData.DX.DirectX.condenserkwperton = fankw[3];
				
				theData.DX.DirectX.condenserpumpkwperton = pumpkw[3];

                groupBox3.Enabled = true;
                groupBox4.Enabled = false;
				
				currentfancontrol = 0;
				
				radioButton1.Checked = true;
			}
		}
		
		/// <summary>
		/// Called once from SetData, before the tables are loaded from this directory.
		/// </summary>
		private string setpath()
		{
			// CodeBase is a file URI. Its local path is taken, so the data file is looked up beside
			// the assembly.
			return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		}
		
		/// <summary>
		/// Forces the water source heat pump type and writes it through at once, without OK. If
		/// that button was not already selected, its handler first loads fankw[4] and pumpkw[4].
		/// </summary>
		public void changeto5()
		{
			radioButton4.Checked = true;

            InterfaceToSystem();
		}
		
		private void loaddxplrtables()
		{
			dxplrindex = 0;
			
			using (StreamReader sr = new StreamReader(Path.Combine(enpcpath, "DXPLR1.TAB")))
			{
				string line;
				
				while ((line = sr.ReadLine()) != null)
				{
					if (linenumdx == 0)
					{
						// Single spaces are not separators here, so a name containing single
						// spaces stays whole; if several tokens remain, the last one becomes the
						// name.
						string[] aaa = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
						
						dxcount = 0;
						
						foreach (string s in aaa)
						{
							if (s.Trim() != "" && s.Trim() != " ")
							{
								dxplrname[dxplrindex] = s;
							}
						}
					}
					else if (linenumdx == 1)
					{
						dxplrinfo[dxplrindex] = new StringBuilder();
						
						dxplrinfo[dxplrindex].AppendLine(line);
						
						dxcount = 0;
						
						// The header is split on any run of spaces or tabs. The first token
						// becomes n and the second m, and a non-numeric token makes
						// Convert.ToInt32 throw.
						foreach (string token in line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries))
						{
							if (token.Trim() != "" && token.Trim() != " ")
							{
								if (dxcount == 0)
								{
									dxplrlinenum[dxplrindex] = Convert.ToInt32(token);
								}
								
								if (dxcount == 1)
								{
									dxplrlinenum2[dxplrindex] = Convert.ToInt32(token);
								}
							}
							
							dxcount += 1;
						}
					}
					else if (linenumdx <= 16)
					{
						dxplrinfo[dxplrindex].AppendLine(line);
						
						dxcount = 0;
						
						foreach (string token in line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries))
						{
							if (token.Trim() != "" && token.Trim() != " " && linenumdx <= dxplrlinenum[dxplrindex] + 1)
							{
								dxplrtabledata[dxplrindex, dxcount, linenumdx - 2] = Convert.ToDouble(token);
							}
							
							dxcount += 1;
						}
					}
					else
					{
						// On the separator line the loader moves to the next slot; setting -1
						// makes the increment below land on 0.
						dxplrindex += 1;
						
						linenumdx = -1;
					}
					
					linenumdx += 1;
				}
			}
		}
		
		private void rbScroll_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 0;
		}
		
		private void rbScrollHGB_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 1;
		}
		
		private void rbScroll1Digital_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 2;
		}
		
		private void rbScroll2Digital_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 3;
		}
		
		private void rbReciprocating_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 4;
		}
		
		private void rbScrew_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 5;
		}
		
		private void rb1ScrollHGB_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 6;
		}
		
		private void rb1ScrollCycling_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 7;
		}
		
		private void rb1ScrollDigital_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 8;
		}
		
		private void rb1Screw_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 9;
		}
		
		private void rb1recip_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 10;
		}
		
		/// <summary>
		/// Searches the loaded names in order for the tag of currentcompressor, and the first match
		/// wins. Without a match, DXPLRatios keeps the name and text it already had.
		/// </summary>
		private void selectcompressordata()
		{
			for (int i = 0; i < dxplrname.Length; i++)
			{
				if (fantags[currentcompressor] == this.dxplrname[i])
				{
					theData.DX.DXPLRatios.dxplrname = dxplrname[i];
					
					theData.DX.DXPLRatios.dxplrinfo = dxplrinfo[i];
					
					return;
				}
			}
		}
		
		/// <summary>
		/// Finds the index of the stored name in fantags. If none matches, currentcompressor keeps
		/// its earlier value, which is 0 on a fresh form, so rbScroll is selected.
		/// </summary>
		private void setupcompressorradio()
		{
			for (int i = 0; i < fantags.Length; i++)
			{
				if (theData.DX.DXPLRatios.dxplrname == fantags[i])
				{
					currentcompressor = i;
					
					break;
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
			else if (currentcompressor == 11)
			{
				rb2step1digital.Checked = true;
			}
			else if (currentcompressor == 12)
			{
				rb2Step.Checked = true;
			}
		}
		
		/// <summary>
		/// Water source heat pump gets the same settings as the other water-side types, using slot
		/// 4.
		/// </summary>
		private void radioButton4_CheckedChanged(object sender, EventArgs e)
		{
			currentcoiltype = 5;
			
			theData.DX.DirectX.condenserkwperton = fankw[4];
			
			theData.DX.DirectX.condenserpumpkwperton = pumpkw[4];

            groupBox3.Enabled = true;
            groupBox4.Enabled = false;
			
			currentfancontrol = 0;
			
			radioButton1.Checked = true;
		}
		
		/// <summary>
		/// Unlike the other water-side types, ground source selects cycling. InterfaceToSystem
		/// reads that button, so condenserfancontrol is saved as 1.
		/// </summary>
		private void radioButton5_CheckedChanged(object sender, EventArgs e)
		{
			currentcoiltype = 6;
			
			theData.DX.DirectX.condenserkwperton = fankw[5];
			
			theData.DX.DirectX.condenserpumpkwperton = pumpkw[5];

            groupBox3.Enabled = true;
            groupBox4.Enabled = false;
			
			currentfancontrol = 0;
			
			radioButton2.Checked = true;
		}
		
		/// <summary>
		/// Each ground temperature handler stores its fixed code; radioButton8 gives 2 and
		/// radioButton9 gives 3.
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
		
		/// <summary>
		/// The two 2-step handlers give codes 11 and 12, the last two entries of fantags.
		/// </summary>
		private void rb2step1digital_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 11;
		}
		
		private void rb2Step_CheckedChanged(object sender, EventArgs e)
		{
			currentcompressor = 12;
		}
		
		/// <summary>
		/// Disposes the container's components, then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the controls and wires each CheckedChanged and Click handler. The three fan
		/// control buttons get no handler, and OK and Cancel both carry DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.radioButton5 = new RadioButton();
			this.radioButton4 = new RadioButton();
			this.rbEvapCondenser = new RadioButton();
			this.rbWellWater = new RadioButton();
			this.rbWaterCooled = new RadioButton();
			this.rbAirCooled = new RadioButton();
			this.rbChilledWater = new RadioButton();
			this.groupBox2 = new GroupBox();
			this.rbZoneReset = new RadioButton();
			this.rbOutsideReset = new RadioButton();
			this.rbFixedSetpoint = new RadioButton();
			this.button4 = new Button();
			this.button5 = new Button();
			this.sname = new TextBox();
			this.label27 = new Label();
			this.groupBox3 = new GroupBox();
			this.rb1Screw = new RadioButton();
			this.rb1recip = new RadioButton();
			this.rb1ScrollDigital = new RadioButton();
			this.rb1ScrollCycling = new RadioButton();
			this.rb1ScrollHGB = new RadioButton();
			this.rbScroll2Digital = new RadioButton();
			this.rbScroll1Digital = new RadioButton();
			this.rbScrollHGB = new RadioButton();
			this.rbScroll = new RadioButton();
			this.rbScrew = new RadioButton();
			this.rbReciprocating = new RadioButton();
			this.groupBox4 = new GroupBox();
			this.radioButton3 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.radioButton1 = new RadioButton();
			this.groupBox5 = new GroupBox();
			this.radioButton9 = new RadioButton();
			this.radioButton8 = new RadioButton();
			this.radioButton7 = new RadioButton();
			this.radioButton6 = new RadioButton();
			this.rb2step1digital = new RadioButton();
			this.rb2Step = new RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(this.radioButton5);
			this.groupBox1.Controls.Add(this.radioButton4);
			this.groupBox1.Controls.Add(this.rbEvapCondenser);
			this.groupBox1.Controls.Add(this.rbWellWater);
			this.groupBox1.Controls.Add(this.rbWaterCooled);
			this.groupBox1.Controls.Add(this.rbAirCooled);
			this.groupBox1.Controls.Add(this.rbChilledWater);
			this.groupBox1.Location = new Point(18, 75);
			this.groupBox1.Margin = new Padding(4, 5, 4, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(4, 5, 4, 5);
			this.groupBox1.Size = new Size(246, 278);
			this.groupBox1.TabIndex = 89;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Available Cooling Coil Types";
			this.radioButton5.AutoSize = true;
			this.radioButton5.Location = new Point(9, 242);
			this.radioButton5.Margin = new Padding(4, 5, 4, 5);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new Size(227, 24);
			this.radioButton5.TabIndex = 120;
			this.radioButton5.TabStop = true;
			this.radioButton5.Text = "Ground Source Heat Pump";
			this.radioButton5.UseVisualStyleBackColor = true;
			this.radioButton5.CheckedChanged += new EventHandler(radioButton5_CheckedChanged);
			this.radioButton4.AutoSize = true;
			this.radioButton4.Location = new Point(9, 206);
			this.radioButton4.Margin = new Padding(4, 5, 4, 5);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new Size(216, 24);
			this.radioButton4.TabIndex = 119;
			this.radioButton4.TabStop = true;
			this.radioButton4.Text = "Water Source Heat Pump";
			this.radioButton4.UseVisualStyleBackColor = true;
			this.radioButton4.CheckedChanged += new EventHandler(radioButton4_CheckedChanged);
			this.rbEvapCondenser.AutoSize = true;
			this.rbEvapCondenser.Location = new Point(9, 171);
			this.rbEvapCondenser.Margin = new Padding(4, 5, 4, 5);
			this.rbEvapCondenser.Name = "rbEvapCondenser";
			this.rbEvapCondenser.Size = new Size(199, 24);
			this.rbEvapCondenser.TabIndex = 4;
			this.rbEvapCondenser.TabStop = true;
			this.rbEvapCondenser.Text = "Evaporative Condenser";
			this.rbEvapCondenser.UseVisualStyleBackColor = true;
			this.rbEvapCondenser.CheckedChanged += new EventHandler(rbEvapCondenser_CheckedChanged);
			this.rbWellWater.AutoSize = true;
			this.rbWellWater.Location = new Point(9, 135);
			this.rbWellWater.Margin = new Padding(4, 5, 4, 5);
			this.rbWellWater.Name = "rbWellWater";
			this.rbWellWater.Size = new Size(165, 24);
			this.rbWellWater.TabIndex = 3;
			this.rbWellWater.TabStop = true;
			this.rbWellWater.Text = "Well Water Cooled";
			this.rbWellWater.UseVisualStyleBackColor = true;
			this.rbWellWater.CheckedChanged += new EventHandler(rbWellWater_CheckedChanged);
			this.rbWaterCooled.AutoSize = true;
			this.rbWaterCooled.Location = new Point(9, 100);
			this.rbWaterCooled.Margin = new Padding(4, 5, 4, 5);
			this.rbWaterCooled.Name = "rbWaterCooled";
			this.rbWaterCooled.Size = new Size(131, 24);
			this.rbWaterCooled.TabIndex = 2;
			this.rbWaterCooled.TabStop = true;
			this.rbWaterCooled.Text = "Water Cooled";
			this.rbWaterCooled.UseVisualStyleBackColor = true;
			this.rbWaterCooled.CheckedChanged += new EventHandler(rbWaterCooled_CheckedChanged);
			this.rbAirCooled.AutoSize = true;
			this.rbAirCooled.Location = new Point(9, 65);
			this.rbAirCooled.Margin = new Padding(4, 5, 4, 5);
			this.rbAirCooled.Name = "rbAirCooled";
			this.rbAirCooled.Size = new Size(107, 24);
			this.rbAirCooled.TabIndex = 1;
			this.rbAirCooled.TabStop = true;
			this.rbAirCooled.Text = "Air Cooled";
			this.rbAirCooled.UseVisualStyleBackColor = true;
			this.rbAirCooled.CheckedChanged += new EventHandler(rbAirCooled_CheckedChanged);
			this.rbChilledWater.AutoSize = true;
			this.rbChilledWater.Location = new Point(9, 29);
			this.rbChilledWater.Margin = new Padding(4, 5, 4, 5);
			this.rbChilledWater.Name = "rbChilledWater";
			this.rbChilledWater.Size = new Size(128, 24);
			this.rbChilledWater.TabIndex = 0;
			this.rbChilledWater.TabStop = true;
			this.rbChilledWater.Text = "Chilled Water";
			this.rbChilledWater.UseVisualStyleBackColor = true;
			this.rbChilledWater.CheckedChanged += new EventHandler(rbChilledWater_CheckedChanged);
			this.groupBox2.Controls.Add(this.rbZoneReset);
			this.groupBox2.Controls.Add(this.rbOutsideReset);
			this.groupBox2.Controls.Add(this.rbFixedSetpoint);
			this.groupBox2.Location = new Point(273, 75);
			this.groupBox2.Margin = new Padding(4, 5, 4, 5);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(4, 5, 4, 5);
			this.groupBox2.Size = new Size(207, 143);
			this.groupBox2.TabIndex = 90;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Available Coil Controls";
			this.rbZoneReset.AutoSize = true;
			this.rbZoneReset.Location = new Point(9, 100);
			this.rbZoneReset.Margin = new Padding(4, 5, 4, 5);
			this.rbZoneReset.Name = "rbZoneReset";
			this.rbZoneReset.Size = new Size(173, 24);
			this.rbZoneReset.TabIndex = 2;
			this.rbZoneReset.TabStop = true;
			this.rbZoneReset.Text = "Zone Control Reset";
			this.rbZoneReset.UseVisualStyleBackColor = true;
			this.rbZoneReset.CheckedChanged += new EventHandler(rbZoneReset_CheckedChanged);
			this.rbOutsideReset.AutoSize = true;
			this.rbOutsideReset.Location = new Point(9, 65);
			this.rbOutsideReset.Margin = new Padding(4, 5, 4, 5);
			this.rbOutsideReset.Name = "rbOutsideReset";
			this.rbOutsideReset.Size = new Size(159, 24);
			this.rbOutsideReset.TabIndex = 1;
			this.rbOutsideReset.TabStop = true;
			this.rbOutsideReset.Text = "Outside Air Reset";
			this.rbOutsideReset.UseVisualStyleBackColor = true;
			this.rbOutsideReset.CheckedChanged += new EventHandler(rbOutsideReset_CheckedChanged);
			this.rbFixedSetpoint.AutoSize = true;
			this.rbFixedSetpoint.Location = new Point(9, 29);
			this.rbFixedSetpoint.Margin = new Padding(4, 5, 4, 5);
			this.rbFixedSetpoint.Name = "rbFixedSetpoint";
			this.rbFixedSetpoint.Size = new Size(136, 24);
			this.rbFixedSetpoint.TabIndex = 0;
			this.rbFixedSetpoint.TabStop = true;
			this.rbFixedSetpoint.Text = "Fixed Setpoint";
			this.rbFixedSetpoint.UseVisualStyleBackColor = true;
			this.rbFixedSetpoint.CheckedChanged += new EventHandler(rbFixedSetpoint_CheckedChanged);
			this.button4.DialogResult = DialogResult.Cancel;
			this.button4.Location = new Point(393, 588);
			this.button4.Margin = new Padding(4, 5, 4, 5);
			this.button4.Name = "button4";
			this.button4.Size = new Size(132, 65);
			this.button4.TabIndex = 119;
			this.button4.Text = "Cancel";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(button4_Click);
			this.button5.DialogResult = DialogResult.Cancel;
			this.button5.Location = new Point(184, 588);
			this.button5.Margin = new Padding(4, 5, 4, 5);
			this.button5.Name = "button5";
			this.button5.Size = new Size(142, 65);
			this.button5.TabIndex = 118;
			this.button5.Text = "OK";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(button5_Click);
			this.sname.Location = new Point(297, 23);
			this.sname.Margin = new Padding(4, 5, 4, 5);
			this.sname.Name = "sname";
			this.sname.ReadOnly = true;
			this.sname.Size = new Size(226, 26);
			this.sname.TabIndex = 121;
			this.label27.AutoSize = true;
			this.label27.Location = new Point(176, 28);
			this.label27.Margin = new Padding(4, 0, 4, 0);
			this.label27.Name = "label27";
			this.label27.Size = new Size(112, 20);
			this.label27.TabIndex = 120;
			this.label27.Text = "System Name:";
			this.groupBox3.Controls.Add(this.rb2Step);
			this.groupBox3.Controls.Add(this.rb2step1digital);
			this.groupBox3.Controls.Add(this.rb1Screw);
			this.groupBox3.Controls.Add(this.rb1recip);
			this.groupBox3.Controls.Add(this.rb1ScrollDigital);
			this.groupBox3.Controls.Add(this.rb1ScrollCycling);
			this.groupBox3.Controls.Add(this.rb1ScrollHGB);
			this.groupBox3.Controls.Add(this.rbScroll2Digital);
			this.groupBox3.Controls.Add(this.rbScroll1Digital);
			this.groupBox3.Controls.Add(this.rbScrollHGB);
			this.groupBox3.Controls.Add(this.rbScroll);
			this.groupBox3.Controls.Add(this.rbScrew);
			this.groupBox3.Controls.Add(this.rbReciprocating);
			this.groupBox3.Location = new Point(18, 363);
			this.groupBox3.Margin = new Padding(4, 5, 4, 5);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new Padding(4, 5, 4, 5);
			this.groupBox3.Size = new Size(680, 215);
			this.groupBox3.TabIndex = 122;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Available Compressor Type";
			this.rb1Screw.AutoSize = true;
			this.rb1Screw.Location = new Point(471, 34);
			this.rb1Screw.Margin = new Padding(4, 5, 4, 5);
			this.rb1Screw.Name = "rb1Screw";
			this.rb1Screw.Size = new Size(91, 24);
			this.rb1Screw.TabIndex = 16;
			this.rb1Screw.TabStop = true;
			this.rb1Screw.Text = "1 Screw";
			this.rb1Screw.UseVisualStyleBackColor = true;
			this.rb1Screw.CheckedChanged += new EventHandler(rb1Screw_CheckedChanged);
			this.rb1recip.AutoSize = true;
			this.rb1recip.Location = new Point(471, 128);
			this.rb1recip.Margin = new Padding(4, 5, 4, 5);
			this.rb1recip.Name = "rb1recip";
			this.rb1recip.Size = new Size(145, 24);
			this.rb1recip.TabIndex = 15;
			this.rb1recip.TabStop = true;
			this.rb1recip.Text = "1 Reciprocating";
			this.rb1recip.UseVisualStyleBackColor = true;
			this.rb1recip.CheckedChanged += new EventHandler(rb1recip_CheckedChanged);
			this.rb1ScrollDigital.AutoSize = true;
			this.rb1ScrollDigital.Location = new Point(24, 132);
			this.rb1ScrollDigital.Margin = new Padding(4, 5, 4, 5);
			this.rb1ScrollDigital.Name = "rb1ScrollDigital";
			this.rb1ScrollDigital.Size = new Size(138, 24);
			this.rb1ScrollDigital.TabIndex = 14;
			this.rb1ScrollDigital.TabStop = true;
			this.rb1ScrollDigital.Text = "1 Scroll, Digital";
			this.rb1ScrollDigital.UseVisualStyleBackColor = true;
			this.rb1ScrollDigital.CheckedChanged += new EventHandler(rb1ScrollDigital_CheckedChanged);
			this.rb1ScrollCycling.AutoSize = true;
			this.rb1ScrollCycling.Location = new Point(24, 83);
			this.rb1ScrollCycling.Margin = new Padding(4, 5, 4, 5);
			this.rb1ScrollCycling.Name = "rb1ScrollCycling";
			this.rb1ScrollCycling.Size = new Size(144, 24);
			this.rb1ScrollCycling.TabIndex = 13;
			this.rb1ScrollCycling.TabStop = true;
			this.rb1ScrollCycling.Text = "1 Scroll, Cycling";
			this.rb1ScrollCycling.UseVisualStyleBackColor = true;
			this.rb1ScrollCycling.CheckedChanged += new EventHandler(rb1ScrollCycling_CheckedChanged);
			this.rb1ScrollHGB.AutoSize = true;
			this.rb1ScrollHGB.Location = new Point(24, 34);
			this.rb1ScrollHGB.Margin = new Padding(4, 5, 4, 5);
			this.rb1ScrollHGB.Name = "rb1ScrollHGB";
			this.rb1ScrollHGB.Size = new Size(130, 24);
			this.rb1ScrollHGB.TabIndex = 12;
			this.rb1ScrollHGB.TabStop = true;
			this.rb1ScrollHGB.Text = "1 Scroll, HGB";
			this.rb1ScrollHGB.UseVisualStyleBackColor = true;
			this.rb1ScrollHGB.CheckedChanged += new EventHandler(rb1ScrollHGB_CheckedChanged);
			this.rbScroll2Digital.AutoSize = true;
			this.rbScroll2Digital.Location = new Point(249, 149);
			this.rbScroll2Digital.Margin = new Padding(4, 5, 4, 5);
			this.rbScroll2Digital.Name = "rbScroll2Digital";
			this.rbScroll2Digital.Size = new Size(159, 24);
			this.rbScroll2Digital.TabIndex = 11;
			this.rbScroll2Digital.TabStop = true;
			this.rbScroll2Digital.Text = "2 Scrolls, 2 Digital";
			this.rbScroll2Digital.UseVisualStyleBackColor = true;
			this.rbScroll2Digital.CheckedChanged += new EventHandler(rbScroll2Digital_CheckedChanged);
			this.rbScroll1Digital.AutoSize = true;
			this.rbScroll1Digital.Location = new Point(249, 110);
			this.rbScroll1Digital.Margin = new Padding(4, 5, 4, 5);
			this.rbScroll1Digital.Name = "rbScroll1Digital";
			this.rbScroll1Digital.Size = new Size(159, 24);
			this.rbScroll1Digital.TabIndex = 10;
			this.rbScroll1Digital.TabStop = true;
			this.rbScroll1Digital.Text = "2 Scrolls, 1 Digital";
			this.rbScroll1Digital.UseVisualStyleBackColor = true;
			this.rbScroll1Digital.CheckedChanged += new EventHandler(rbScroll1Digital_CheckedChanged);
			this.rbScrollHGB.AutoSize = true;
			this.rbScrollHGB.Location = new Point(249, 71);
			this.rbScrollHGB.Margin = new Padding(4, 5, 4, 5);
			this.rbScrollHGB.Name = "rbScrollHGB";
			this.rbScrollHGB.Size = new Size(197, 24);
			this.rbScrollHGB.TabIndex = 9;
			this.rbScrollHGB.TabStop = true;
			this.rbScrollHGB.Text = "2 Scrolls, 1 HGB, 1 Std";
			this.rbScrollHGB.UseVisualStyleBackColor = true;
			this.rbScrollHGB.CheckedChanged += new EventHandler(rbScrollHGB_CheckedChanged);
			this.rbScroll.AutoSize = true;
			this.rbScroll.Location = new Point(249, 34);
			this.rbScroll.Margin = new Padding(4, 5, 4, 5);
			this.rbScroll.Name = "rbScroll";
			this.rbScroll.Size = new Size(168, 24);
			this.rbScroll.TabIndex = 8;
			this.rbScroll.TabStop = true;
			this.rbScroll.Text = "2 Scrolls, Standard";
			this.rbScroll.UseVisualStyleBackColor = true;
			this.rbScroll.CheckedChanged += new EventHandler(rbScroll_CheckedChanged);
			this.rbScrew.AutoSize = true;
			this.rbScrew.Location = new Point(471, 80);
			this.rbScrew.Margin = new Padding(4, 5, 4, 5);
			this.rbScrew.Name = "rbScrew";
			this.rbScrew.Size = new Size(91, 24);
			this.rbScrew.TabIndex = 1;
			this.rbScrew.TabStop = true;
			this.rbScrew.Text = "2 Screw";
			this.rbScrew.UseVisualStyleBackColor = true;
			this.rbScrew.CheckedChanged += new EventHandler(rbScrew_CheckedChanged);
			this.rbReciprocating.AutoSize = true;
			this.rbReciprocating.Location = new Point(471, 175);
			this.rbReciprocating.Margin = new Padding(4, 5, 4, 5);
			this.rbReciprocating.Name = "rbReciprocating";
			this.rbReciprocating.Size = new Size(145, 24);
			this.rbReciprocating.TabIndex = 0;
			this.rbReciprocating.TabStop = true;
			this.rbReciprocating.Text = "2 Reciprocating";
			this.rbReciprocating.UseVisualStyleBackColor = true;
			this.rbReciprocating.CheckedChanged += new EventHandler(rbReciprocating_CheckedChanged);
			this.groupBox4.Controls.Add(this.radioButton3);
			this.groupBox4.Controls.Add(this.radioButton2);
			this.groupBox4.Controls.Add(this.radioButton1);
			this.groupBox4.Location = new Point(489, 75);
			this.groupBox4.Margin = new Padding(4, 5, 4, 5);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new Padding(4, 5, 4, 5);
			this.groupBox4.Size = new Size(218, 143);
			this.groupBox4.TabIndex = 123;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Condenser Fan Controls";
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new Point(8, 100);
			this.radioButton3.Margin = new Padding(4, 5, 4, 5);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new Size(136, 24);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "Speed Control";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new Point(8, 65);
			this.radioButton2.Margin = new Padding(4, 5, 4, 5);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new Size(84, 24);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "Cycling";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new Point(8, 29);
			this.radioButton1.Margin = new Padding(4, 5, 4, 5);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new Size(201, 24);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "On-off with Compressor";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.groupBox5.Controls.Add(this.radioButton9);
			this.groupBox5.Controls.Add(this.radioButton8);
			this.groupBox5.Controls.Add(this.radioButton7);
			this.groupBox5.Controls.Add(this.radioButton6);
			this.groupBox5.Location = new Point(273, 228);
			this.groupBox5.Margin = new Padding(4, 5, 4, 5);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Padding = new Padding(4, 5, 4, 5);
			this.groupBox5.Size = new Size(424, 126);
			this.groupBox5.TabIndex = 124;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Water/Ground Source Temperature";
			this.groupBox5.Enter += new EventHandler(groupBox5_Enter);
			this.radioButton9.AutoSize = true;
			this.radioButton9.Location = new Point(224, 65);
			this.radioButton9.Margin = new Padding(4, 5, 4, 5);
			this.radioButton9.Name = "radioButton9";
			this.radioButton9.Size = new Size(175, 24);
			this.radioButton9.TabIndex = 3;
			this.radioButton9.TabStop = true;
			this.radioButton9.Text = "Deep Ground Temp";
			this.radioButton9.UseVisualStyleBackColor = true;
			this.radioButton9.CheckedChanged += new EventHandler(radioButton9_CheckedChanged);
			this.radioButton8.AutoSize = true;
			this.radioButton8.Location = new Point(224, 29);
			this.radioButton8.Margin = new Padding(4, 5, 4, 5);
			this.radioButton8.Name = "radioButton8";
			this.radioButton8.Size = new Size(192, 24);
			this.radioButton8.TabIndex = 2;
			this.radioButton8.TabStop = true;
			this.radioButton8.Text = "Medium Ground Temp";
			this.radioButton8.UseVisualStyleBackColor = true;
			this.radioButton8.CheckedChanged += new EventHandler(radioButton8_CheckedChanged);
			this.radioButton7.AutoSize = true;
			this.radioButton7.Location = new Point(9, 65);
			this.radioButton7.Margin = new Padding(4, 5, 4, 5);
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.Size = new Size(191, 24);
			this.radioButton7.TabIndex = 1;
			this.radioButton7.TabStop = true;
			this.radioButton7.Text = "Shallow Ground Temp";
			this.radioButton7.UseVisualStyleBackColor = true;
			this.radioButton7.CheckedChanged += new EventHandler(radioButton7_CheckedChanged);
			this.radioButton6.AutoSize = true;
			this.radioButton6.Location = new Point(9, 29);
			this.radioButton6.Margin = new Padding(4, 5, 4, 5);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new Size(172, 24);
			this.radioButton6.TabIndex = 0;
			this.radioButton6.TabStop = true;
			this.radioButton6.Text = "Default Well Temps";
			this.radioButton6.UseVisualStyleBackColor = true;
			this.radioButton6.CheckedChanged += new EventHandler(radioButton6_CheckedChanged);
			this.rb2step1digital.AutoSize = true;
			this.rb2step1digital.Location = new Point(249, 189);
			this.rb2step1digital.Margin = new Padding(4, 5, 4, 5);
			this.rb2step1digital.Name = "rb2step1digital";
			this.rb2step1digital.Size = new Size(156, 24);
			this.rb2step1digital.TabIndex = 17;
			this.rb2step1digital.TabStop = true;
			this.rb2step1digital.Text = "2-Step + 1 Digital";
			this.rb2step1digital.UseVisualStyleBackColor = true;
			this.rb2step1digital.CheckedChanged += new EventHandler(rb2step1digital_CheckedChanged);
			this.rb2Step.AutoSize = true;
			this.rb2Step.Location = new Point(24, 181);
			this.rb2Step.Margin = new Padding(4, 5, 4, 5);
			this.rb2Step.Name = "rb2Step";
			this.rb2Step.Size = new Size(142, 24);
			this.rb2Step.TabIndex = 18;
			this.rb2Step.TabStop = true;
			this.rb2Step.Text = "1 Scroll, 2-Step";
			this.rb2Step.UseVisualStyleBackColor = true;
			this.rb2Step.CheckedChanged += new EventHandler(rb2Step_CheckedChanged);
			base.AutoScaleDimensions = new SizeF(9.0F, 20.0F);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			base.ClientSize = new Size(724, 672);
			base.Controls.Add(this.groupBox5);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.sname);
			base.Controls.Add(this.label27);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.button5);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Margin = new Padding(4, 5, 4, 5);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SimpleCoolingCoilForm";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cooling Coil";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
