/*
 * Runs a modal dialog that edits the chiller settings of one plant: compressor type,
 * heat-rejection type and drive type for each chiller, picked from a combo box. SetData copies the
 * caller's plant into the form's own DataPlantChillers, fills default kW/ton tables and shows
 * chiller 0; the radio and combo handlers then keep the working codes in the current* fields and
 * commit them per chiller on each switch. On OK, CopyDataBack commits the last chiller, writes
 * kW/ton values from the tables back into each chiller, and picks a part-load-ratio table read
 * from CHPLR1.TAB. The caller checks OKtoggle and reads the result through GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using ZoneLoadsLib;

namespace ALVEREX
{
	public class SimpleChillerForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbAbsorption;
		private System.Windows.Forms.RadioButton rbCentrifugal;
		private System.Windows.Forms.RadioButton rbScrew;
		private System.Windows.Forms.RadioButton rbReciprocating;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rbEvapCooled;
		private System.Windows.Forms.RadioButton rbWellCooled;
		private System.Windows.Forms.RadioButton rbWaterCooled;
		private System.Windows.Forms.RadioButton rbAirCooled;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbElectricMotor;
		private System.Windows.Forms.RadioButton rbGasTurbine;
		private System.Windows.Forms.RadioButton rbSteamTurbine;
		private System.Windows.Forms.RadioButton rbDiesel;
		private System.Windows.Forms.Button Cancelbutton;
		private System.Windows.Forms.Button OKbutton;
		private ComboBox comboBox1;
        private Label label25;
        private TextBox pname;
        private Label label1;
        private RadioButton rbScroll2Digital;
        private RadioButton rbScroll1Digital;
        private RadioButton rbScrollHGB;
        private RadioButton rbScroll;

		/// <summary>
		/// The form's working copy of the plant; every handler edits this object, and GetData hands
		/// it out.
		/// </summary>
		ZoneLoadsLib.DataPlantChillers theData = new ZoneLoadsLib.DataPlantChillers();
		/// <summary>
		/// Index of the chiller being shown, used both in IndChiller and as the combo box index; it
		/// starts at 0 because int fields default to zero.
		/// </summary>
		int currentchiller;
		/// <summary>
		/// Working codes for the shown chiller, kept in step with the radio buttons: compressor
		/// type 0 to 7, heat rejection 0 to 3, drive 0 to 3.
		/// </summary>
		int currentchilltype;
		int currentrejection;
		int currentdrive;
		/// <summary>
		/// Both buttons close the dialog with DialogResult.Cancel, so this flag is what tells the
		/// caller whether OK was pressed.
		/// </summary>
		public bool OKtoggle;
        /// <summary>
        /// Indexed by chiller (10), kind (0 for non-absorption, 1 for absorption), rejection type
        /// (4) and value (4); it holds kW/ton values for every combination, so a chiller can switch
        /// type and still find values.
        /// </summary>
        double[,,,] tempdata = new double[10, 2, 4, 4];
        double effmin;
        double effmax;
        /// <summary>
        /// Line position within the current 18-line block of CHPLR1.TAB; it is a field, so it keeps
        /// its value from one loaddxplrtables call to the next.
        /// </summary>
        int linenumdx = 0;
        /// <summary>
        /// Block number being filled while CHPLR1.TAB is parsed; each block fills one slot of the
        /// dxplr arrays.
        /// </summary>
        int dxplrindex = 0;
        int dxcount = 0;
        string[] dxplrname = new string[25];                           // Name of Part Load Ratio factors
        StringBuilder[] dxplrinfo = new StringBuilder[25];             // Quick description of Part Load Ratio Factors
        int[] dxplrlinenum = new int[25];                              // Number of Part Load Ratio curves in file
        int[] dxplrlinenum2 = new int[25];                             // Number of values in Part Load Ratio curves
        double[,,] dxplrtabledata = new double[25, 2, 15];             // Part Load Ratio tabel data
        /// <summary>
        /// Directory of the running assembly, where CHPLR1.TAB is looked for.
        /// </summary>
        string enpcpath;

		public SimpleChillerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Expects nChillers of at least 1, since setupcombobox selects index 0. All ten IndChiller
		/// slots are copied, even those past nChillers, so later code can index any of them.
		/// </summary>
		public void SetData(ZoneLoadsLib.DataPlantChillers inData)
		{
			this.theData.PlantName = inData.PlantName;
			this.theData.nChillers = inData.nChillers;
            enpcpath = setpath();

			for (int i = 0; i < 10; i++) {
				this.theData.IndChiller[i].ChillerNum = inData.IndChiller[i].ChillerNum;
				this.theData.IndChiller[i].HeatRecChiller = inData.IndChiller[i].HeatRecChiller;
				this.theData.IndChiller[i].compressortype = inData.IndChiller[i].compressortype;
				for (int j = 0; j < 3; j++) {
					this.theData.IndChiller[i].Value[j] = inData.IndChiller[i].Value[j];
				}
				for (int k = 0; k < 4; k++) {
					this.theData.IndChiller[i].chHeatRej.KWTonValue[k] = inData.IndChiller[i].chHeatRej.KWTonValue[k];
                    this.theData.IndChiller[i].chHeatRej.Value[k] = inData.IndChiller[i].chHeatRej.Value[k];
				}

				this.theData.IndChiller[i].chDrive.DriveEff = inData.IndChiller[i].chDrive.DriveEff;
				this.theData.IndChiller[i].chDrive.driveType = inData.IndChiller[i].chDrive.driveType;
				this.theData.IndChiller[i].chHeatRej.heatrejType = inData.IndChiller[i].chHeatRej.heatrejType;
				this.theData.IndChiller[i].chillerType = inData.IndChiller[i].chillerType;
				this.theData.IndChiller[i].WWSched.SystemName = inData.PlantName;
				for (int m = 0; m < 12; m++) {
					this.theData.IndChiller[i].WWSched.data[m] = inData.IndChiller[i].WWSched.data[m];
				}
			}
			this.theData.ChillerPlant.PlantName = inData.PlantName;
			this.theData.ChillerPlant.AbsorpOn = inData.ChillerPlant.AbsorpOn;
			this.theData.ChillerPlant.CompressOn = inData.ChillerPlant.CompressOn;
			for (int i2 = 0; i2 < 13; i2++) {
				this.theData.ChillerPlant.Value[i2] = inData.ChillerPlant.Value[i2];
			}
			for (int i3 = 0; i3 < 3; i3++) {
				this.theData.ChillerPlant.chpumppwr[i3] = inData.ChillerPlant.chpumppwr[i3];
			}

            this.theData.DXPLRatios.dxplrname = inData.DXPLRatios.dxplrname;
            this.theData.DXPLRatios.dxplrinfo = inData.DXPLRatios.dxplrinfo;

			// These buttons are disabled for user input only; chillerselect and driveselect can
			// still check them from code when loaded data holds those codes.
			rbSteamTurbine.Enabled = false;
			rbGasTurbine.Enabled = false;
			rbDiesel.Enabled = false;
			rbAbsorption.Enabled = false;

            // Must come after the chiller copy above, since it reads each chiller's
            // compressortype, heatrejType and KWTonValue from theData.
            initializetempdata();

			// currentchiller is still 0 here, so the first chiller's codes are loaded before the
			// form is filled.
			currentdrive = this.theData.IndChiller[currentchiller].chDrive.driveType;
			currentrejection = this.theData.IndChiller[currentchiller].chHeatRej.heatrejType;
			currentchilltype = this.theData.IndChiller[currentchiller].compressortype;
			// Checking radio buttons from code raises their CheckedChanged handlers, which re-read
			// the current* codes and rerun compressenable.
			CopyDataIn();
			OKtoggle = false;

		}
		/**********************************************************************/

		public ZoneLoadsLib.DataPlantChillers GetData()
		{
			// Returns the form's own object, not a copy, so any edits made before the call show
			// through it.
			return theData;
		}
		/*************************************************************************/
		private void CopyDataBack()
		{
			// Commits the shown chiller first; the next two steps read the stored types of all
			// chillers.
			InterfaceToSystem();
            tempdatatothedata();
            chillertable();
		}
		private void CopyDataIn()
		{
            driveselect();
		    chillerselect();
		    rejectionselect();
            pname.Text = theData.PlantName;

			// Selecting index 0 here raises comboBox1_SelectedIndexChanged, which stores the
			// loaded codes for chiller 0 and shows them again.
			setupcombobox();
			SystemToInterface();
		}
		/*************************************************************************/
		private void driveselect()
		{
			if (currentdrive == 0) rbElectricMotor.Checked = true;
			else if (currentdrive == 1) rbSteamTurbine.Checked = true;
			else if (currentdrive == 2) rbGasTurbine.Checked = true;
			else if (currentdrive == 3) rbDiesel.Checked = true;
		}
		private void selectdrive()
		{
			if (rbElectricMotor.Checked) currentdrive = 0;
			else if (rbSteamTurbine.Checked) currentdrive = 1;
			else if (rbGasTurbine.Checked) currentdrive = 2;
			else if (rbDiesel.Checked) currentdrive = 3;
		}
		/************************************************************************/
		private void chillerselect()
		{
			if (currentchilltype == 0) rbReciprocating.Checked = true;
			else if (currentchilltype == 1) rbScrew.Checked = true;
			else if (currentchilltype == 2) rbCentrifugal.Checked = true;
			else if (currentchilltype == 3) rbAbsorption.Checked = true;
            else if (currentchilltype == 4) rbScroll.Checked = true;
            else if (currentchilltype == 5) rbScrollHGB.Checked = true;
            else if (currentchilltype == 6) rbScroll1Digital.Checked = true;
            else if (currentchilltype == 7) rbScroll2Digital.Checked = true;
		}
		private void selectchiller()
		{
			if (rbReciprocating.Checked)  currentchilltype = 0;
			else if (rbScrew.Checked) currentchilltype = 1;
			else if (rbCentrifugal.Checked) currentchilltype = 2;
			else if (rbAbsorption.Checked) currentchilltype = 3;
            else if (rbScroll.Checked) currentchilltype = 4;
            else if (rbScrollHGB.Checked) currentchilltype = 5;
            else if (rbScroll1Digital.Checked) currentchilltype = 6;
            else if (rbScroll2Digital.Checked) currentchilltype = 7;
		}
		/************************************************************************/
		private void rejectionselect()
		{
			if (currentrejection == 0) rbAirCooled.Checked = true;
			else if (currentrejection == 1) rbWaterCooled.Checked = true;
			else if (currentrejection == 2) rbWellCooled.Checked = true;
			else if (currentrejection == 3) rbEvapCooled.Checked = true;
		}
		private void selectrejection()
		{
			if (rbAirCooled.Checked) currentrejection = 0;
			else if (rbWaterCooled.Checked) currentrejection = 1;
			else if (rbWellCooled.Checked) currentrejection = 2;
			else if (rbEvapCooled.Checked) currentrejection = 3;
		}
		/************************************************************************/
		private void setupcombobox()
		{
			StringBuilder tempString = new StringBuilder();    

			// For nChillers = 3 this adds "1 of 3", "2 of 3" and "3 of 3"; the builder is emptied
			// after each item so it can be reused.
			for (int i = 1; i <= theData.nChillers; i++) {
				tempString.Append(i);
				tempString.Append(" of ");
				tempString.Append(theData.nChillers);
				comboBox1.Items.Add(tempString.ToString());
				tempString.Remove(0, tempString.Length);
			}
			comboBox1.SelectedIndex = 0;
		}
		/**********************************************************************/
		private void SystemToInterface()
		{
			// Reloads the working codes from the stored chiller before the radio buttons are set,
			// since the button handlers overwrite these fields.
			currentdrive = theData.IndChiller[currentchiller].chDrive.driveType;
			currentrejection = theData.IndChiller[currentchiller].chHeatRej.heatrejType;
			currentchilltype = theData.IndChiller[currentchiller].compressortype;
			driveselect();
			chillerselect();
			rejectionselect();
		}
		private void InterfaceToSystem()
		{
			theData.IndChiller[currentchiller].chDrive.driveType = currentdrive;
			theData.IndChiller[currentchiller].chHeatRej.heatrejType = currentrejection;
			theData.IndChiller[currentchiller].compressortype = currentchilltype;
			// Code 3 is the absorption button; it maps to chillerType 2, and every other
			// compressor type maps to 1.
			if (theData.IndChiller[currentchiller].compressortype == 3) {
				theData.IndChiller[currentchiller].chillerType = 2;
			}
			else {
				theData.IndChiller[currentchiller].chillerType =1;
			}
		}
		/**********************************************************************/
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The old index must still be in currentchiller here, so the pending choices are saved
			// to the chiller being left before the new one is shown.
			this.InterfaceToSystem();
			this.currentchiller = this.comboBox1.SelectedIndex;
			this.SystemToInterface();
		}

		private void rbReciprocating_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each compressor-type handler records the checked button's code and then recounts
			// absorption chillers to reset the plant's CompressOn and AbsorpOn flags.
			selectchiller();
            compressenable();
		}

		private void rbScrew_CheckedChanged(object sender, System.EventArgs e)
		{
			selectchiller();
            compressenable();
		}

		private void rbCentrifugal_CheckedChanged(object sender, System.EventArgs e)
		{
			selectchiller();
            compressenable();
		}

		private void rbAbsorption_CheckedChanged(object sender, System.EventArgs e)
		{
			selectchiller();
            compressenable();
		}

        private void rbScrolls_CheckedChanged(object sender, System.EventArgs e)
        {
            selectchiller();
            compressenable();
        }

        private void rbScrollsHGB_CheckedChanged(object sender, System.EventArgs e)
        {
            selectchiller();
            compressenable();
        }

        private void rbScrolls1Digital_CheckedChanged(object sender, System.EventArgs e)
        {
            selectchiller();
            compressenable();
        }

        private void rbScrolls2Digital_CheckedChanged(object sender, System.EventArgs e)
        {
            selectchiller();
            compressenable();
        }


		private void rbAirCooled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rejection and drive handlers only update the working code; nothing reaches theData
			// until InterfaceToSystem runs on a chiller switch or OK.
			selectrejection();
		}

		private void rbWaterCooled_CheckedChanged(object sender, System.EventArgs e)
		{
			selectrejection();
		}

		private void rbWellCooled_CheckedChanged(object sender, System.EventArgs e)
		{
			selectrejection();
		}

		private void rbEvapCooled_CheckedChanged(object sender, System.EventArgs e)
		{
			selectrejection();
		}

		private void rbElectricMotor_CheckedChanged(object sender, System.EventArgs e)
		{
			selectdrive();
		}

		private void rbSteamTurbine_CheckedChanged(object sender, System.EventArgs e)
		{
			selectdrive();
		}

		private void rbGasTurbine_CheckedChanged(object sender, System.EventArgs e)
		{
			selectdrive();
		}

		private void rbDiesel_CheckedChanged(object sender, System.EventArgs e)
		{
			selectdrive();
		}
		/// <summary>
		/// Picks which part-load-ratio block from CHPLR1.TAB to store in theData.DXPLRatios. The
		/// block index equals a compressor-type code, and stays 0 when CompressOn is false.
		/// </summary>
		private void chillertable()
		{    
			int chillertableindex = 0;
            int[] compressortypelist = new int[10];
			int i;
            for (i = 0; i < 10; i++)
            {
                // Fills unused slots with 8, which is not one of the codes 0 to 7 that
                // selectchiller sets.
                compressortypelist[i] = 8;
            }
			// With one chiller, its current type is the index, but only when CompressOn is set.
			if (theData.nChillers == 1) {
				if (theData.ChillerPlant.CompressOn) {
					chillertableindex = currentchilltype;
				}
			}
			else if (theData.nChillers > 1) {

				// The two loops together copy the stored types of chillers 0 to nChillers-1.
				for (i = 0; i < currentchiller; i++) {
                    compressortypelist[i] = theData.IndChiller[i].compressortype;
				}

				for (i = currentchiller; i < theData.nChillers; i++) {
                    compressortypelist[i] = theData.IndChiller[i].compressortype;
				}
                // Uses the pending radio choice for the shown chiller in place of its stored type.
                compressortypelist[currentchiller] = currentchilltype;
				if (theData.ChillerPlant.CompressOn) {
					// Walks from the last chiller down, so the lowest-numbered non-absorption
					// chiller is assigned last and wins. Types {3, 1, 2}: i = 2 sets 2, i = 1 sets
					// 1, i = 0 is skipped, giving index 1.
					for (i = (theData.nChillers-1); i >= 0; i--) {
                        if (compressortypelist[i] != 3)
                        {
                            chillertableindex = compressortypelist[i];
                        }
					}
				}
			}
            // Reparses the file on each call, so the name and info picked below come from the file
            // as it is at OK time.
            loaddxplrtables();
            theData.DXPLRatios.dxplrinfo = dxplrinfo[chillertableindex];
            theData.DXPLRatios.dxplrname = dxplrname[chillertableindex];
		}
        private string setpath()
        {
            // CodeBase is a file URI; its local path gives the assembly's directory.
            return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        }
        /// <summary>
        /// CHPLR1.TAB is read as 18-line blocks: a name line, a header line holding the row count
        /// and the values per row, 15 table lines, then one line whose content is ignored. Block n
        /// fills slot n of the dxplr arrays, so the file may hold at most 25 blocks.
        /// </summary>
        private void loaddxplrtables()
        {
            dxplrindex = 0;
            using (StreamReader dxplrtables = new StreamReader(Path.Combine(enpcpath, "CHPLR1.TAB")))
            {
                string line;
                while ((line = dxplrtables.ReadLine()) != null)
                {
                    if (linenumdx == 0) // Get file info
                    {
                        // Each non-blank token overwrites the name, so the last token on the line
                        // is kept.
                        string[] sStrArr = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        dxcount = 0;
                        foreach (string sapp in sStrArr)
                        {
                            if (sapp.Trim() != "" && sapp.Trim() != " ")
                            {
                                dxplrname[dxplrindex] = sapp;
                            }
                        }
                    }
                    else if (linenumdx == 1) // Get description line and number of lines
                    {
                        // The info text starts with this header line; the table lines that follow
                        // are appended to it.
                        dxplrinfo[dxplrindex] = new StringBuilder();
                        dxplrinfo[dxplrindex].AppendLine(line);
                        string[] sStrArr = line.Split(new string[] { "\t", "   ", " ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        dxcount = 0;
                        foreach (string sapp in sStrArr)
                        {
                            if (sapp.Trim() != "" && sapp.Trim() != " ")
                            {
                                if (dxcount == 0)
                                {
                                    // The first token is the number of table rows to parse, and
                                    // the second is stored as the values per row.
                                    dxplrlinenum[dxplrindex] = Convert.ToInt32(sapp);

                                }
                                if (dxcount == 1)
                                {
                                    dxplrlinenum2[dxplrindex] = Convert.ToInt32(sapp);
                                }
                            }
                            dxcount++;
                        }
                    }
                    else if (linenumdx <= 16) // Get data table
                    {
                        // All 15 table lines go into the info text, but only the first
                        // dxplrlinenum of them are parsed into numbers.
                        dxplrinfo[dxplrindex].AppendLine(line);
                        string[] sStrArr = line.Split(new string[] { "\t", "   " }, StringSplitOptions.RemoveEmptyEntries);
                        dxcount = 0;
                        foreach (string sapp in sStrArr)
                        {
                            if (sapp.Trim() != "" && sapp.Trim() != " " && linenumdx <= (dxplrlinenum[dxplrindex] + 1))
                            {
                                // The token position is the column; the array has two columns, so
                                // a parsed row may hold at most two values.
                                dxplrtabledata[dxplrindex, dxcount, linenumdx - 2] = Convert.ToDouble(sapp);
                            }
                            dxcount++;
                        }
                    }
                    else
                    {
                        dxplrindex++;
                        linenumdx = -1;
                    }
                    linenumdx++;
                }
            }
        }

        /// <summary>
        /// Counts absorption chillers (type 3): the other chillers use their stored types, and the
        /// shown chiller uses its pending choice. Three chillers with one absorption give a count
        /// of 1, which sets both flags true; three absorption chillers give 3, which clears
        /// CompressOn.
        /// </summary>
        private void compressenable()
        {
            int compresscount = 0;
            int compressaddnumber = 0;

            for (int i = 0; i < currentchiller; i++)
            {
                if (theData.IndChiller[i].compressortype != 3) compressaddnumber = 0;
                else if (theData.IndChiller[i].compressortype == 3) compressaddnumber = 1;
                compresscount += compressaddnumber;
            }
            for (int i = (currentchiller + 1); i < theData.nChillers; i++)
            {
                if (theData.IndChiller[i].compressortype != 3) compressaddnumber = 0;
                else if (theData.IndChiller[i].compressortype == 3) compressaddnumber = 1;
                compresscount += compressaddnumber;
            }

            if (currentchilltype != 3) compressaddnumber = 0;
            else if (currentchilltype == 3) compressaddnumber = 1;
            compresscount += compressaddnumber;

            // CompressOn means at least one chiller is not absorption.
            if (compresscount < theData.nChillers)
            {
                theData.ChillerPlant.CompressOn = true;
            }
            else
            {
                theData.ChillerPlant.CompressOn = false;
            }
            if (compresscount > 0)
            {
                theData.ChillerPlant.AbsorpOn = true;
            }
            else
            {
                theData.ChillerPlant.AbsorpOn = false;
            }
        }
		/**********************************************************************/
		private void OKbutton_Click(object sender, System.EventArgs e)
		{
			// Commits the edits before raising the flag the caller checks.
			CopyDataBack();
			OKtoggle = true;
		}

		private void Cancelbutton_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back here, but theData may already hold codes saved by chiller
			// switches and the flags set by compressenable.
			OKtoggle = false;
		}

		/// <summary>
		/// Fills tempdata with default kW/ton rows for each rejection type, one table for
		/// absorption and one for every other type, then overlays each configured chiller's stored
		/// values.
		/// </summary>
		private void initializetempdata()
		{
			double[,] comproof = new double[4,4];
			double[,] absorbrof = new double[4,4];
			//comproof[reject, 0] gives rof;
			//comproof[reject, 1] gives max part load ratio;
			//comproof[reject, 2] gives min part load ratio;
			//comproof[reject, 3] gives iplv min part load ratio;

			comproof[0, 0] = 1.000000000;
			comproof[0, 1] = 0.00000000000;
			comproof[0, 2] = 0.00000000000;
			comproof[0, 3] = 0.075000000000;

			comproof[1, 0] = 0.62000000000;
			comproof[1, 1] = 0.07000000000;
			comproof[1, 2] = 0.05000000000;
			comproof[1, 3] = 0.00000000000;

			comproof[2, 0] = 0.62000000000;
			comproof[2, 1] = 0.07000000000;
			comproof[2, 2] = 0.00000000000;
			comproof[2, 3] = 0.00000000000;

			comproof[3, 0] = 0.75000000000;
			comproof[3, 1] = 0.01450000000;
			comproof[3, 2] = 0.05000000000;
			comproof[3, 3] = 0.00000000000;

			absorbrof[0, 0] = 1.25000000000;
			absorbrof[0, 1] = 0.00000000000;
			absorbrof[0, 2] = 0.00000000000;
			absorbrof[0, 3] = 0.15000000000;

			absorbrof[1, 0] = 1.25000000000;
			absorbrof[1, 1] = 0.07000000000;
			absorbrof[1, 2] = 0.10000000000;
			absorbrof[1, 3] = 0.00000000000;

			absorbrof[2, 0] = 1.25000000000;
			absorbrof[2, 1] = 0.21000000000;
			absorbrof[2, 2] = 0.00000000000;
			absorbrof[2, 3] = 0.00000000000;

			absorbrof[3, 0] = 1.25000000000;
			absorbrof[3, 1] = 0.14500000000;
			absorbrof[3, 2] = 0.10000000000;
			absorbrof[3, 3] = 0.00000000000;
			
            // All ten chillers start with the same defaults in both kinds, so a chiller that
            // changes type or rejection later still finds values.
            for (int i = 0; i < 10; i++) {
				for (int j = 0; j < 4; j++) {
					for (int k = 0; k < 4; k++) {
						tempdata[i, 0, j, k] = comproof[j, k];
						tempdata[i, 1, j, k] = absorbrof[j, k];
					}
				}
			}
            int temptype;
			for (int i = 0; i < theData.nChillers; i++) {
                // Only type 3 (absorption) uses the absorption slot and every other type the
                // compression slot, matching tempdatatothedata, so scroll types 4 to 7
                // read from and write back to slot 0.
                if (theData.IndChiller[i].compressortype != 3)
                {
                    temptype = 0;
                }
                else
                {
                    temptype = 1;
                }
				// Only the slot for the chiller's loaded rejection type takes its stored values;
				// the other three rejection slots keep the defaults.
				for (int j = 0; j < 4; j++){
                    tempdata[i, temptype, theData.IndChiller[i].chHeatRej.heatrejType, j] = theData.IndChiller[i].chHeatRej.KWTonValue[j];
				}
			}
		}

        /// <summary>
        /// Copies back the tempdata slot chosen by each chiller's type and rejection at OK time. A
        /// compression chiller loaded as water-cooled (1) and switched to air-cooled (0) gets
        /// tempdata[i, 0, 0, *], which is the default row.
        /// </summary>
        private void tempdatatothedata()
        {
            int temptype;
            for (int i = 0; i < theData.nChillers; i++)
            {
                if (theData.IndChiller[i].compressortype != 3)
                {
                    temptype = 0;
                }
                else
                {
                    temptype = 1;
                }
                for (int j = 0; j < 4; j++)
                {
                    theData.IndChiller[i].chHeatRej.KWTonValue[j] = tempdata[i, temptype, theData.IndChiller[i].chHeatRej.heatrejType, j];
                }
            }
        }

		/**********************************************************************/
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components created through the designer container are disposed here;
			// base.Dispose handles the controls themselves.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbScroll2Digital = new System.Windows.Forms.RadioButton();
            this.rbScroll1Digital = new System.Windows.Forms.RadioButton();
            this.rbScrollHGB = new System.Windows.Forms.RadioButton();
            this.rbScroll = new System.Windows.Forms.RadioButton();
            this.rbAbsorption = new System.Windows.Forms.RadioButton();
            this.rbCentrifugal = new System.Windows.Forms.RadioButton();
            this.rbScrew = new System.Windows.Forms.RadioButton();
            this.rbReciprocating = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbEvapCooled = new System.Windows.Forms.RadioButton();
            this.rbWellCooled = new System.Windows.Forms.RadioButton();
            this.rbWaterCooled = new System.Windows.Forms.RadioButton();
            this.rbAirCooled = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbElectricMotor = new System.Windows.Forms.RadioButton();
            this.rbGasTurbine = new System.Windows.Forms.RadioButton();
            this.rbSteamTurbine = new System.Windows.Forms.RadioButton();
            this.rbDiesel = new System.Windows.Forms.RadioButton();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pname = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbScroll2Digital);
            this.groupBox1.Controls.Add(this.rbScroll1Digital);
            this.groupBox1.Controls.Add(this.rbScrollHGB);
            this.groupBox1.Controls.Add(this.rbScroll);
            this.groupBox1.Controls.Add(this.rbAbsorption);
            this.groupBox1.Controls.Add(this.rbCentrifugal);
            this.groupBox1.Controls.Add(this.rbScrew);
            this.groupBox1.Controls.Add(this.rbReciprocating);
            this.groupBox1.Location = new System.Drawing.Point(12, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 128);
            this.groupBox1.TabIndex = 104;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Available Chiller Type";
            // 
            // rbScroll2Digital
            // 
            this.rbScroll2Digital.AutoSize = true;
            this.rbScroll2Digital.Location = new System.Drawing.Point(16, 93);
            this.rbScroll2Digital.Name = "rbScroll2Digital";
            this.rbScroll2Digital.Size = new System.Drawing.Size(100, 17);
            this.rbScroll2Digital.TabIndex = 11;
            this.rbScroll2Digital.TabStop = true;
            this.rbScroll2Digital.Text = "Scrolls, 2 Digital";
            this.rbScroll2Digital.UseVisualStyleBackColor = true;
            this.rbScroll2Digital.CheckedChanged += new System.EventHandler(this.rbScrolls2Digital_CheckedChanged);
            // 
            // rbScroll1Digital
            // 
            this.rbScroll1Digital.AutoSize = true;
            this.rbScroll1Digital.Location = new System.Drawing.Point(16, 70);
            this.rbScroll1Digital.Name = "rbScroll1Digital";
            this.rbScroll1Digital.Size = new System.Drawing.Size(100, 17);
            this.rbScroll1Digital.TabIndex = 10;
            this.rbScroll1Digital.TabStop = true;
            this.rbScroll1Digital.Text = "Scrolls, 1 Digital";
            this.rbScroll1Digital.UseVisualStyleBackColor = true;
            this.rbScroll1Digital.CheckedChanged += new System.EventHandler(this.rbScrolls1Digital_CheckedChanged);
            // 
            // rbScrollHGB
            // 
            this.rbScrollHGB.AutoSize = true;
            this.rbScrollHGB.Location = new System.Drawing.Point(16, 47);
            this.rbScrollHGB.Name = "rbScrollHGB";
            this.rbScrollHGB.Size = new System.Drawing.Size(85, 17);
            this.rbScrollHGB.TabIndex = 9;
            this.rbScrollHGB.TabStop = true;
            this.rbScrollHGB.Text = "Scrolls, HGB";
            this.rbScrollHGB.UseVisualStyleBackColor = true;
            this.rbScrollHGB.CheckedChanged += new System.EventHandler(this.rbScrollsHGB_CheckedChanged);
            // 
            // rbScroll
            // 
            this.rbScroll.AutoSize = true;
            this.rbScroll.Location = new System.Drawing.Point(16, 24);
            this.rbScroll.Name = "rbScroll";
            this.rbScroll.Size = new System.Drawing.Size(56, 17);
            this.rbScroll.TabIndex = 8;
            this.rbScroll.TabStop = true;
            this.rbScroll.Text = "Scrolls";
            this.rbScroll.UseVisualStyleBackColor = true;
            this.rbScroll.CheckedChanged += new System.EventHandler(this.rbScrolls_CheckedChanged);
            // 
            // rbAbsorption
            // 
            this.rbAbsorption.AutoSize = true;
            this.rbAbsorption.Location = new System.Drawing.Point(139, 93);
            this.rbAbsorption.Name = "rbAbsorption";
            this.rbAbsorption.Size = new System.Drawing.Size(75, 17);
            this.rbAbsorption.TabIndex = 3;
            this.rbAbsorption.TabStop = true;
            this.rbAbsorption.Text = "Absorption";
            this.rbAbsorption.UseVisualStyleBackColor = true;
            this.rbAbsorption.CheckedChanged += new System.EventHandler(this.rbAbsorption_CheckedChanged);
            // 
            // rbCentrifugal
            // 
            this.rbCentrifugal.AutoSize = true;
            this.rbCentrifugal.Location = new System.Drawing.Point(139, 70);
            this.rbCentrifugal.Name = "rbCentrifugal";
            this.rbCentrifugal.Size = new System.Drawing.Size(75, 17);
            this.rbCentrifugal.TabIndex = 2;
            this.rbCentrifugal.TabStop = true;
            this.rbCentrifugal.Text = "Centrifugal";
            this.rbCentrifugal.UseVisualStyleBackColor = true;
            this.rbCentrifugal.CheckedChanged += new System.EventHandler(this.rbCentrifugal_CheckedChanged);
            // 
            // rbScrew
            // 
            this.rbScrew.AutoSize = true;
            this.rbScrew.Location = new System.Drawing.Point(139, 47);
            this.rbScrew.Name = "rbScrew";
            this.rbScrew.Size = new System.Drawing.Size(55, 17);
            this.rbScrew.TabIndex = 1;
            this.rbScrew.TabStop = true;
            this.rbScrew.Text = "Screw";
            this.rbScrew.UseVisualStyleBackColor = true;
            this.rbScrew.CheckedChanged += new System.EventHandler(this.rbScrew_CheckedChanged);
            // 
            // rbReciprocating
            // 
            this.rbReciprocating.AutoSize = true;
            this.rbReciprocating.Location = new System.Drawing.Point(139, 24);
            this.rbReciprocating.Name = "rbReciprocating";
            this.rbReciprocating.Size = new System.Drawing.Size(91, 17);
            this.rbReciprocating.TabIndex = 0;
            this.rbReciprocating.TabStop = true;
            this.rbReciprocating.Text = "Reciprocating";
            this.rbReciprocating.UseVisualStyleBackColor = true;
            this.rbReciprocating.CheckedChanged += new System.EventHandler(this.rbReciprocating_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbEvapCooled);
            this.groupBox4.Controls.Add(this.rbWellCooled);
            this.groupBox4.Controls.Add(this.rbWaterCooled);
            this.groupBox4.Controls.Add(this.rbAirCooled);
            this.groupBox4.Location = new System.Drawing.Point(254, 68);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(139, 128);
            this.groupBox4.TabIndex = 105;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Heat Rejection Type";
            // 
            // rbEvapCooled
            // 
            this.rbEvapCooled.AutoSize = true;
            this.rbEvapCooled.Location = new System.Drawing.Point(16, 93);
            this.rbEvapCooled.Name = "rbEvapCooled";
            this.rbEvapCooled.Size = new System.Drawing.Size(118, 17);
            this.rbEvapCooled.TabIndex = 3;
            this.rbEvapCooled.TabStop = true;
            this.rbEvapCooled.Text = "Evaporative Cooled";
            this.rbEvapCooled.UseVisualStyleBackColor = true;
            this.rbEvapCooled.CheckedChanged += new System.EventHandler(this.rbEvapCooled_CheckedChanged);
            // 
            // rbWellCooled
            // 
            this.rbWellCooled.AutoSize = true;
            this.rbWellCooled.Location = new System.Drawing.Point(16, 70);
            this.rbWellCooled.Name = "rbWellCooled";
            this.rbWellCooled.Size = new System.Drawing.Size(114, 17);
            this.rbWellCooled.TabIndex = 2;
            this.rbWellCooled.TabStop = true;
            this.rbWellCooled.Text = "Well Water Cooled";
            this.rbWellCooled.UseVisualStyleBackColor = true;
            this.rbWellCooled.CheckedChanged += new System.EventHandler(this.rbWellCooled_CheckedChanged);
            // 
            // rbWaterCooled
            // 
            this.rbWaterCooled.AutoSize = true;
            this.rbWaterCooled.Location = new System.Drawing.Point(16, 47);
            this.rbWaterCooled.Name = "rbWaterCooled";
            this.rbWaterCooled.Size = new System.Drawing.Size(90, 17);
            this.rbWaterCooled.TabIndex = 1;
            this.rbWaterCooled.TabStop = true;
            this.rbWaterCooled.Text = "Water Cooled";
            this.rbWaterCooled.UseVisualStyleBackColor = true;
            this.rbWaterCooled.CheckedChanged += new System.EventHandler(this.rbWaterCooled_CheckedChanged);
            // 
            // rbAirCooled
            // 
            this.rbAirCooled.AutoSize = true;
            this.rbAirCooled.Location = new System.Drawing.Point(16, 24);
            this.rbAirCooled.Name = "rbAirCooled";
            this.rbAirCooled.Size = new System.Drawing.Size(73, 17);
            this.rbAirCooled.TabIndex = 0;
            this.rbAirCooled.TabStop = true;
            this.rbAirCooled.Text = "Air Cooled";
            this.rbAirCooled.UseVisualStyleBackColor = true;
            this.rbAirCooled.CheckedChanged += new System.EventHandler(this.rbAirCooled_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbElectricMotor);
            this.groupBox2.Controls.Add(this.rbGasTurbine);
            this.groupBox2.Controls.Add(this.rbSteamTurbine);
            this.groupBox2.Controls.Add(this.rbDiesel);
            this.groupBox2.Location = new System.Drawing.Point(399, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(139, 128);
            this.groupBox2.TabIndex = 106;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Drive Type";
            // 
            // rbElectricMotor
            // 
            this.rbElectricMotor.AutoSize = true;
            this.rbElectricMotor.Location = new System.Drawing.Point(16, 24);
            this.rbElectricMotor.Name = "rbElectricMotor";
            this.rbElectricMotor.Size = new System.Drawing.Size(90, 17);
            this.rbElectricMotor.TabIndex = 3;
            this.rbElectricMotor.TabStop = true;
            this.rbElectricMotor.Text = "Electric Motor";
            this.rbElectricMotor.UseVisualStyleBackColor = true;
            this.rbElectricMotor.CheckedChanged += new System.EventHandler(this.rbElectricMotor_CheckedChanged);
            // 
            // rbGasTurbine
            // 
            this.rbGasTurbine.AutoSize = true;
            this.rbGasTurbine.Location = new System.Drawing.Point(16, 70);
            this.rbGasTurbine.Name = "rbGasTurbine";
            this.rbGasTurbine.Size = new System.Drawing.Size(83, 17);
            this.rbGasTurbine.TabIndex = 2;
            this.rbGasTurbine.TabStop = true;
            this.rbGasTurbine.Text = "Gas Turbine";
            this.rbGasTurbine.UseVisualStyleBackColor = true;
            this.rbGasTurbine.CheckedChanged += new System.EventHandler(this.rbGasTurbine_CheckedChanged);
            // 
            // rbSteamTurbine
            // 
            this.rbSteamTurbine.AutoSize = true;
            this.rbSteamTurbine.Location = new System.Drawing.Point(16, 47);
            this.rbSteamTurbine.Name = "rbSteamTurbine";
            this.rbSteamTurbine.Size = new System.Drawing.Size(94, 17);
            this.rbSteamTurbine.TabIndex = 1;
            this.rbSteamTurbine.TabStop = true;
            this.rbSteamTurbine.Text = "Steam Turbine";
            this.rbSteamTurbine.UseVisualStyleBackColor = true;
            this.rbSteamTurbine.CheckedChanged += new System.EventHandler(this.rbSteamTurbine_CheckedChanged);
            // 
            // rbDiesel
            // 
            this.rbDiesel.AutoSize = true;
            this.rbDiesel.Location = new System.Drawing.Point(16, 93);
            this.rbDiesel.Name = "rbDiesel";
            this.rbDiesel.Size = new System.Drawing.Size(90, 17);
            this.rbDiesel.TabIndex = 0;
            this.rbDiesel.TabStop = true;
            this.rbDiesel.Text = "Diesel Engine";
            this.rbDiesel.UseVisualStyleBackColor = true;
            this.rbDiesel.CheckedChanged += new System.EventHandler(this.rbDiesel_CheckedChanged);
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point(295, 207);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(88, 41);
            this.Cancelbutton.TabIndex = 112;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(164, 207);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(95, 41);
            this.OKbutton.TabIndex = 111;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(254, 38);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(122, 21);
            this.comboBox1.TabIndex = 116;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(167, 41);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(81, 13);
            this.label25.TabIndex = 115;
            this.label25.Text = "Chiller Number: ";
            // 
            // pname
            // 
            this.pname.Location = new System.Drawing.Point(239, 12);
            this.pname.Name = "pname";
            this.pname.ReadOnly = true;
            this.pname.Size = new System.Drawing.Size(152, 20);
            this.pname.TabIndex = 114;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(154, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 113;
            this.label1.Text = "Plant Name:";
            // 
            // SimpleChillerForm
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(550, 260);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.pname);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleChillerForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chiller Type";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
