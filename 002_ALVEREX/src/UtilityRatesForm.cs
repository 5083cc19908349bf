/*
 * Lets the user add, modify and delete electric, gas and oil rates held in a private
 * AllAllRateDatas. SetData copies the caller's rates into that copy, the buttons change it, and
 * GetData hands it back. The utility radio buttons pick a Urate slot (0 electric, 1 gas, 2 oil).
 * For electric, the rate-type buttons also filter by RateType, and setcombobox rebuilds comboBox1
 * from the current checks after each change. Electric list positions are turned into Rate indices
 * through four map arrays, which Uratemap rebuilds after electric rates are loaded, added or
 * removed. OKtoggle and the shared UtilityRatesFormChoices values carry the outcome and the last
 * view back to the caller.
 */
#region Namespaces
using System;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Forms;

using ZoneLoadsLib;
#endregion

namespace ALVEREX
{
    public partial class UtilityRatesForm : System.Windows.Forms.Form
    {
        #region Accessibilities
        /// <summary>
        /// Set true only in OKbutton_Click and reset in SetData and CButton_Click. Both dialog
        /// buttons carry DialogResult.Cancel, so callers read this flag, not the ShowDialog result,
        /// to learn whether the user confirmed.
        /// </summary>
        public bool OKtoggle = false;

        /// <summary>
        /// The working copy this dialog edits. Each Urate entry has up to 30 Rate slots and its own
        /// nRates of used slots at the front. Adding and deleting change theData.nRates together
        /// with the per-utility count.
        /// </summary>
        private AllAllRateDatas theData = new AllAllRateDatas();
        /// <summary>
        /// Filled by Uratemap: entry p holds the Rate index of the p-th electric rate of that type,
        /// in the same order setcombobox lists them, so comboBox1.SelectedIndex can be turned into
        /// a Rate index. Unused entries are 0.
        /// </summary>
        private int[] electimeofday = new int[30];
        private int[] elecsteppedcost = new int[30];
        private int[] elecmonthly = new int[30];
        private int[] elecannual = new int[30];

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls only; theData stays a fresh AllAllRateDatas until SetData copies the
        /// caller's rates in.
        /// </summary>
        public UtilityRatesForm()
        {
            InitializeComponent();
        }
        #endregion
        #region Set and Get the Data
        /// <summary>
        /// Copies the caller's rates into theData value by value, writing into theData's own
        /// objects instead of keeping references to inData. It then rebuilds the electric maps and
        /// restores the utility, rate type and list position saved at the last OK.
        /// </summary>
        public void SetData(AllAllRateDatas inData)
        {
            theData.nRates = inData.nRates;
            // All 30 slots of each of the three utilities are copied regardless of nRates, so
            // unused slots come across as well.
            for (int n = 0; n < 3; n++)
            {
                theData.Urate[n].nRates = inData.Urate[n].nRates;
                theData.Urate[n].UtilityType = inData.Urate[n].UtilityType;
                for (int i = 0; i < 30; i++)
                {
                    theData.Urate[n].RName[i] = inData.Urate[n].RName[i];
                    theData.Urate[n].Rate[i].UtilityType = inData.Urate[n].Rate[i].UtilityType;
                    theData.Urate[n].Rate[i].RateCode = inData.Urate[n].Rate[i].RateCode;
                    theData.Urate[n].Rate[i].RateDescription = inData.Urate[n].Rate[i].RateDescription;
                    theData.Urate[n].Rate[i].RateType = inData.Urate[n].Rate[i].RateType;
                    theData.Urate[n].Rate[i].CapacityCharge = inData.Urate[n].Rate[i].CapacityCharge;
                    theData.Urate[n].Rate[i].MinimumBill = inData.Urate[n].Rate[i].MinimumBill;
                    theData.Urate[n].Rate[i].FuelAdjustment = inData.Urate[n].Rate[i].FuelAdjustment;
                    theData.Urate[n].Rate[i].Surcharge = inData.Urate[n].Rate[i].Surcharge;
                    theData.Urate[n].Rate[i].CustomerCharge = inData.Urate[n].Rate[i].CustomerCharge;
                    theData.Urate[n].Rate[i].TransformationCharge = inData.Urate[n].Rate[i].TransformationCharge;
                    theData.Urate[n].Rate[i].HasTransformationCharge = inData.Urate[n].Rate[i].HasTransformationCharge;
                    theData.Urate[n].Rate[i].RatchetRate = inData.Urate[n].Rate[i].RatchetRate;
                    theData.Urate[n].Rate[i].StartPrimary = inData.Urate[n].Rate[i].StartPrimary;
                    theData.Urate[n].Rate[i].EndPrimary = inData.Urate[n].Rate[i].EndPrimary;
                    // Each rate holds ten pairs of EnergyOrPower and PricePerUnit values for
                    // consumption and for demand, in both the Primary and NonPrimary parts.
                    for (int j = 0; j < 10; j++)
                    {
                        theData.Urate[n].Rate[i].Primary.Consumption.EnergyOrPower[j] = inData.Urate[n].Rate[i].Primary.Consumption.EnergyOrPower[j];
                        theData.Urate[n].Rate[i].Primary.Consumption.PricePerUnit[j] = inData.Urate[n].Rate[i].Primary.Consumption.PricePerUnit[j];
                        theData.Urate[n].Rate[i].Primary.Demand.EnergyOrPower[j] = inData.Urate[n].Rate[i].Primary.Demand.EnergyOrPower[j];
                        theData.Urate[n].Rate[i].Primary.Demand.PricePerUnit[j] = inData.Urate[n].Rate[i].Primary.Demand.PricePerUnit[j];
                        theData.Urate[n].Rate[i].NonPrimary.Consumption.EnergyOrPower[j] = inData.Urate[n].Rate[i].NonPrimary.Consumption.EnergyOrPower[j];
                        theData.Urate[n].Rate[i].NonPrimary.Consumption.PricePerUnit[j] = inData.Urate[n].Rate[i].NonPrimary.Consumption.PricePerUnit[j];
                        theData.Urate[n].Rate[i].NonPrimary.Demand.EnergyOrPower[j] = inData.Urate[n].Rate[i].NonPrimary.Demand.EnergyOrPower[j];
                        theData.Urate[n].Rate[i].NonPrimary.Demand.PricePerUnit[j] = inData.Urate[n].Rate[i].NonPrimary.Demand.PricePerUnit[j];
                    }
                }

            }
            // Demand schedules are copied only for electric rates in use. Each gets a newly
            // allocated ElectricDemandDatas, so theData never shares a PeakSetting array of 12 by
            // 3 by 24 values with inData.
            for (int i = 0; i < theData.Urate[0].nRates; i++)
            {
                theData.Urate[0].Rate[i].DemandSched = new ElectricDemandDatas();
                for (int m = 0; m < 12; m++)
                {
                    for (int n = 0; n < 3; n++)
                    {
                        for (int j = 0; j < 24; j++)
                        {
                            theData.Urate[0].Rate[i].DemandSched.PeakSetting[m,n, j] = inData.Urate[0].Rate[i].DemandSched.PeakSetting[m, n, j];
                        }
                    }
                }
            }

            // Built here so the electric maps match the freshly copied rates before any Modify or
            // Delete click reads them.
            Uratemap();

            // The saved rate type is restored before the utility and only for electric. On a newly
            // built form no utility button is checked yet, so the setcombobox call this triggers
            // leaves the list alone. The list is filled once the utility button is checked below.
            if (UtilityRatesFormChoices.SelectedUtilityType == "Electric")
            {
                foreach (var child in groupBox2.Controls.OfType<RadioButton>().ToList())
                {
                    // With an empty saved rate type no button is checked, and an electric list is
                    // not built.
                    if (UtilityRatesFormChoices.SelectedRateType != "")
                        if (child.Text == UtilityRatesFormChoices.SelectedRateType)
                        {
                            child.Checked = true;
                            break;
                        }
                }
            }
            // Checking the saved utility fires its CheckedChanged handler. That handler enables or
            // disables the rate-type buttons and fills comboBox1 for the current checks, selecting
            // the first entry.
            foreach (var child in groupBox1.Controls.OfType<RadioButton>().ToList())
            {
                if (UtilityRatesFormChoices.SelectedUtilityType != "")
                    if (child.Text == UtilityRatesFormChoices.SelectedUtilityType)
                    {
                        child.Checked = true;
                        break;
                    }
            }
            // The index is still -1 only when no list was built, for example when no utility was
            // saved or, for electric, no rate type was. Every branch of setcombobox that fills the
            // list selects entry 0, even the placeholder.
            if (comboBox1.SelectedIndex != -1)
            {

                // Replaces the default first entry with the list position stored by
                // OKbutton_Click.
                comboBox1.SelectedIndex = UtilityRatesFormChoices.SelectedRateName;
            }

            // Restoring the view does not count as confirming; only OKbutton_Click sets the flag
            // true.
            OKtoggle = false;

        }
        /// <summary>
        /// Returns theData itself, not a copy, so the caller receives the very object this form
        /// edited.
        /// </summary>
        public AllAllRateDatas GetData()
        {
            return theData;
        }

        #endregion

        /// <summary>
        /// Electric enables all four rate-type buttons. The branches after it disable them, since
        /// setcombobox lists every gas or oil rate without looking at rate type.
        /// </summary>
        private void selectavailableratetypes()
        {
            if (rbElectric.Checked)
            {
                radioButton1.Enabled = true;
                radioButton2.Enabled = true;
                radioButton3.Enabled = true;
                radioButton4.Enabled = true;
             }
            else if(rbGas.Enabled)
            {
                radioButton1.Enabled = false;
                radioButton1.Checked = false;
                radioButton2.Enabled = false;
                radioButton2.Checked = false;
                radioButton3.Enabled = false;
                radioButton3.Checked = false;
                radioButton4.Enabled = false;
                radioButton4.Enabled = false;

            }
            else if(rbOil.Checked)
            {
                radioButton1.Enabled = false;
                radioButton1.Checked = false;
                radioButton2.Enabled = false;
                radioButton2.Checked = false;
                radioButton3.Enabled = false;
                radioButton3.Checked = false;
                radioButton4.Enabled = false;
                radioButton4.Enabled = false;
            }
 
        }

        /// <summary>
        /// CheckedChanged fires both for the button being checked and for the one being unchecked.
        /// Each call rebuilds from the current checks, so the final list follows whichever utility
        /// ends up checked.
        /// </summary>
        private void rbElectric_CheckedChanged(object sender, EventArgs e)
        {
            selectavailableratetypes();
            setcombobox();
        }

        private void rbOil_CheckedChanged(object sender, EventArgs e)
        {
            selectavailableratetypes();
            setcombobox();
        }

        private void rbGas_CheckedChanged(object sender, EventArgs e)
        {
            selectavailableratetypes();
            setcombobox();
        }

        /// <summary>
        /// Rate-type changes only rebuild the list; the utility handlers decide whether these
        /// buttons are enabled.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

            setcombobox();
        }


        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {


            setcombobox();
        }
        /// <summary>
        /// Clears the four maps and scans the used electric rates in Rate order, appending each
        /// index to the map for its RateType. The pairing matches setcombobox: 3 time of day, 0
        /// stepped cost, 1 monthly demand, 2 annual demand. Example: RateTypes [0, 3, 0, 2] give
        /// elecsteppedcost [0, 2], electimeofday [1] and elecannual [3]. Picking the second
        /// stepped-cost entry (SelectedIndex 1) then resolves to Rate[2].
        /// </summary>
        private void Uratemap()
        {
            for (int i = 0; i < 30; i++)
            {
                electimeofday[i] = 0;
                elecsteppedcost[i] = 0;
                elecmonthly[i] = 0;
                elecannual[i] = 0;
            }
            // Each counter is the next free position in its map. A RateType outside 0 to 3 is
            // placed in no map and, matching setcombobox, appears in no electric list.
            int ntimeofday = 0;
            int nsteppedcost = 0;
            int nmonthly = 0;
            int nannual = 0;
            for (int i = 0; i < theData.Urate[0].nRates; i++)
            {
                if(theData.Urate[0].Rate[i].RateType==3)
                {
                    electimeofday[ntimeofday] = i;
                    ntimeofday++;
                }
                else if (theData.Urate[0].Rate[i].RateType == 0)
                {
                    elecsteppedcost[nsteppedcost] = i;
                    nsteppedcost++;
                }
                else if (theData.Urate[0].Rate[i].RateType == 1)
                {
                    elecmonthly[nmonthly] = i;
                    nmonthly++;
                }
                else if (theData.Urate[0].Rate[i].RateType == 2)
                {
                    elecannual[nannual] = i;
                    nannual++;
                }
            }
        }
        /// <summary>
        /// Rebuilds comboBox1 for the checked utility and, for electric, the checked rate type.
        /// Each rate is listed as "(" + RateCode + ") " + RateDescription, so code 'ELE1' with
        /// description 'Summer' shows as ('ELE1') 'Summer'. Electric entries come in Rate index
        /// order filtered by RateType, the same order Uratemap records, which keeps list positions
        /// and map entries aligned.
        /// </summary>
        private void setcombobox()
        {
            // With Electric checked but no rate type checked, no inner branch runs and the list
            // keeps its previous items.
            if(rbElectric.Checked)
            {
                if(radioButton1.Checked)
                {
                    comboBox1.Items.Clear();
                    for(int i=0; i<theData.Urate[0].nRates; i++)
                    {
                        if (theData.Urate[0].Rate[i].RateType == 3)
                        {
                            StringBuilder sb1 = new StringBuilder();
                            sb1.Append("(");
                            sb1.Append(theData.Urate[0].Rate[i].RateCode);
                            sb1.Append(") ");
                            sb1.Append(theData.Urate[0].Rate[i].RateDescription);
                            comboBox1.Items.Add(sb1.ToString());
                        }
                    }
                    if (comboBox1.Items.Count > 0)
                    {
                        comboBox1.Enabled = true;
                        button2.Enabled = true;
                        // Selecting the first entry means the list does not stay at -1 after a
                        // rebuild. SelectedIndexChanged fires, but its handler does nothing.
                        comboBox1.SelectedIndex = 0;
                    }
                    else
                    {
                        // When the filter matched nothing, a single placeholder item is selected
                        // and both the list and the Modify button are disabled. Delete checks
                        // comboBox1.Enabled and so ignores the placeholder.
                        comboBox1.Items.Add("No rates of this type available");
                        comboBox1.SelectedIndex = 0;
                        comboBox1.Enabled = false;
                        button2.Enabled = false;
                    }
                }
                else if(radioButton2.Checked)
                {
                    comboBox1.Items.Clear();
                    for (int i = 0; i < theData.Urate[0].nRates; i++)
                    {
                        if (theData.Urate[0].Rate[i].RateType == 0)
                        {
                            StringBuilder sb1 = new StringBuilder();
                            sb1.Append("(");
                            sb1.Append(theData.Urate[0].Rate[i].RateCode);
                            sb1.Append(") ");
                            sb1.Append(theData.Urate[0].Rate[i].RateDescription);
                            comboBox1.Items.Add(sb1.ToString());
                        }
                    }
                    if (comboBox1.Items.Count > 0)
                    {
                        comboBox1.Enabled = true;
                        button2.Enabled = true;
                        comboBox1.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox1.Items.Add("No rates of this type available");
                        comboBox1.SelectedIndex = 0;
                        comboBox1.Enabled = false;
                        button2.Enabled = false;
                    }

                }
                else if(radioButton3.Checked)
                {
                    comboBox1.Items.Clear();
                    for (int i = 0; i < theData.Urate[0].nRates; i++)
                    {
                        if (theData.Urate[0].Rate[i].RateType == 1)
                        {
                            StringBuilder sb1 = new StringBuilder();
                            sb1.Append("(");
                            sb1.Append(theData.Urate[0].Rate[i].RateCode);
                            sb1.Append(") ");
                            sb1.Append(theData.Urate[0].Rate[i].RateDescription);
                            comboBox1.Items.Add(sb1.ToString());
                        }
                    }
                    if (comboBox1.Items.Count > 0)
                    {
                        comboBox1.Enabled = true;
                        button2.Enabled = true;
                        comboBox1.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox1.Items.Add("No rates of this type available");
                        comboBox1.SelectedIndex = 0;
                        comboBox1.Enabled = false;
                        button2.Enabled = false;
                    }
                }
                else if(radioButton4.Checked)
                {
                    comboBox1.Items.Clear();
                    comboBox1.SelectedIndex = -1;
                    for (int i = 0; i < theData.Urate[0].nRates; i++)
                    {
                        if (theData.Urate[0].Rate[i].RateType == 2)
                        {
                            StringBuilder sb1 = new StringBuilder();
                            sb1.Append("(");
                            sb1.Append(theData.Urate[0].Rate[i].RateCode);
                            sb1.Append(") ");
                            sb1.Append(theData.Urate[0].Rate[i].RateDescription);
                            comboBox1.Items.Add(sb1.ToString());
                        }
                    }
                    if (comboBox1.Items.Count > 0)
                    {
                        comboBox1.Enabled = true;
                        button2.Enabled = true;
                        comboBox1.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox1.Items.Add("No rates of this type available");
                        comboBox1.SelectedIndex = 0;
                        comboBox1.Enabled = false;
                        button2.Enabled = false;
                    }
                }
            }
            else if(rbGas.Checked)
            {
                // Gas and oil lists are not filtered, so a list position equals the Rate index,
                // and Modify and Delete use SelectedIndex directly without a map.
                comboBox1.Items.Clear();
                for (int i = 0; i < theData.Urate[1].nRates; i++)
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append("(");
                    sb1.Append(theData.Urate[1].Rate[i].RateCode);
                    sb1.Append(") ");
                    sb1.Append(theData.Urate[1].Rate[i].RateDescription);
                    comboBox1.Items.Add(sb1.ToString());
                }
                if (comboBox1.Items.Count > 0)
                {
                    comboBox1.Enabled = true;
                    button2.Enabled = true;
                    comboBox1.SelectedIndex = 0;
                }
                else
                {
                    comboBox1.Items.Add("No rates of this type available");
                    comboBox1.SelectedIndex = 0;
                    comboBox1.Enabled = false;
                    button2.Enabled = false;
                }

            }
            else if(rbOil.Checked)
            {
                comboBox1.Items.Clear();
                for (int i = 0; i < theData.Urate[2].nRates; i++)
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append("(");
                    sb1.Append(theData.Urate[2].Rate[i].RateCode);
                    sb1.Append(") ");
                    sb1.Append(theData.Urate[2].Rate[i].RateDescription);
                    comboBox1.Items.Add(sb1.ToString());
                }
                if (comboBox1.Items.Count > 0)
                {
                    comboBox1.Enabled = true;
                    button2.Enabled = true;
                    comboBox1.SelectedIndex = 0;
                }
                else
                {
                    comboBox1.Items.Add("No rates of this type available");
                    comboBox1.SelectedIndex = 0;
                    comboBox1.Enabled = false;
                    button2.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Selection alone changes nothing; the selected position is read only when Modify, Delete
        /// or OK is clicked.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the editor that matches the checked utility and, for electric, the checked rate
        /// type, and passes it the stored rate. If the editor reports OK, its result is written
        /// back into the same slot and the list is rebuilt. button2 is disabled whenever the list
        /// shows the placeholder.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int ratenum;
            if (rbElectric.Checked)
            {

                if (radioButton1.Checked)
                {
                    // The electric list shows only rates of the checked type, so the list position
                    // is turned into a Rate index through the time-of-day map.
                    ratenum = electimeofday[comboBox1.SelectedIndex];
                    UtilityRates myrate = new UtilityRates();
                    myrate.CreateDemandSchedule();
                    // myrate now refers to the rate object stored in theData, and that object is
                    // what the editor's SetData receives.
                    myrate = theData.Urate[0].Rate[ratenum];
                    TimeofDayElectric mydims = new TimeofDayElectric();
                    mydims.SetData(myrate);
                    mydims.Activate();
                    mydims.Focus();
                    // ShowDialog blocks until the editor closes; the editor's OKtoggle, not the
                    // dialog result, decides whether the edit is kept.
                    mydims.ShowDialog();
                    if (mydims.OKtoggle)
                    {
                        // The returned rate replaces the slot, and the list is rebuilt so that a
                        // changed code or description shows up.
                        theData.Urate[0].Rate[ratenum] = mydims.GetData();
                        setcombobox();
                    }

                }
                else if (radioButton2.Checked)
                {
                    ratenum = elecsteppedcost[comboBox1.SelectedIndex];
                    UtilityRates myrate = new UtilityRates();
                    myrate.CreateDemandSchedule();
                    myrate = theData.Urate[0].Rate[ratenum];
                    SteppedCostElectric mydims = new SteppedCostElectric();
                    mydims.SetData(myrate);
                    mydims.Activate();
                    mydims.Focus();
                    mydims.ShowDialog();
                    if (mydims.OKtoggle)
                    {
                        theData.Urate[0].Rate[ratenum] = mydims.GetData();
                        setcombobox();
                    }

                }
                else if (radioButton3.Checked)
                {
                    ratenum = elecmonthly[comboBox1.SelectedIndex];
                    UtilityRates myrate = new UtilityRates();
                    myrate.CreateDemandSchedule();
                    myrate = theData.Urate[0].Rate[ratenum];
                    MDemandElecRateForm mydims = new MDemandElecRateForm();
                    mydims.SetData(myrate);
                    mydims.Activate();
                    mydims.Focus();
                    mydims.ShowDialog();
                    if (mydims.OKtoggle)
                    {
                        theData.Urate[0].Rate[ratenum] = mydims.GetData();
                        setcombobox();
                    }

                }
                else if (radioButton4.Checked)
                {
                    ratenum = elecannual[comboBox1.SelectedIndex];
                    UtilityRates myrate = new UtilityRates();
                    myrate.CreateDemandSchedule();
                    myrate = theData.Urate[0].Rate[ratenum];
                    AnnualDemandElectricRateForm mydims = new AnnualDemandElectricRateForm();
                    mydims.SetData(myrate);
                    mydims.Activate();
                    mydims.Focus();
                    mydims.ShowDialog();
                    if (mydims.OKtoggle)
                    {
                        theData.Urate[0].Rate[ratenum] = mydims.GetData();
                        setcombobox();
                    }
                }
            }
            else if (rbGas.Checked)
            {
                UtilityRates myrate = new UtilityRates();
                // For gas the list position is the Rate index itself.
                myrate = theData.Urate[1].Rate[comboBox1.SelectedIndex];
                GasRateForm mydims = new GasRateForm();
                mydims.SetData(myrate);
                mydims.Activate();
                mydims.Focus();
                mydims.ShowDialog();
                if (mydims.OKtoggle)
                {
                    theData.Urate[1].Rate[comboBox1.SelectedIndex]=mydims.GetData();
                    setcombobox();
                }

            }
            else if(rbOil.Checked)
            {
                UtilityRates myrate = new UtilityRates();
                // For oil the list position is the Rate index itself.
                myrate = theData.Urate[2].Rate[comboBox1.SelectedIndex];
                OilRateForm mydims = new OilRateForm();
                mydims.SetData(myrate);
                mydims.Activate();
                mydims.Focus();
                mydims.ShowDialog();
                if (mydims.OKtoggle)
                {
                    theData.Urate[2].Rate[comboBox1.SelectedIndex] = mydims.GetData();
                    setcombobox();
                }

            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            setcombobox();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            setcombobox();
        }

        /// <summary>
        /// Asks for a new rate name and wraps it in single quotes. If no rate of any utility
        /// already has that description, it adds a rate for the checked utility and rate type;
        /// otherwise a warning dialog names the clash. Example: entering Summer yields 'Summer',
        /// which must differ from every RateDescription in Urate[0] to Urate[2].
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            NewUtilityRateForm myrform = new NewUtilityRateForm();
            myrform.Activate();
            myrform.Focus();
            myrform.ShowDialog();
            if (myrform.OKtoggle)
            {
                StringBuilder quotedName = new StringBuilder();
                quotedName.Append("'");
                quotedName.Append(myrform.GetData());
                quotedName.Append("'");
                if (checknames(quotedName.ToString()))
                {
                    initializeanewrate(quotedName.ToString());
                    // The maps and list are refreshed after the insert because later electric
                    // rates may have moved up one index.
                    Uratemap();
                    setcombobox();
                }
                else
                {
                    StringBuilder warnText = new StringBuilder();
                    warnText.Append("The name ");
                    warnText.Append(quotedName.ToString());
                    warnText.Append(" is already in use by another rate.");
                    string warn = warnText.ToString();
                    RenameWarning rnw = new RenameWarning();
                    rnw.SetData(warn);
                    rnw.Activate();
                    rnw.Focus();
                    rnw.ShowDialog();
                }
            }

        }
        /// <summary>
        /// Returns true when testname matches none of the used descriptions in all three utilities,
        /// so names are unique across electric, gas and oil together. With no rates at all it
        /// always returns true.
        /// </summary>
        private bool checknames(string testname)
        {
            for (int j = 0; j < 3; ++j)
            {
                string othername;

                for (int i = 0; i < theData.Urate[j].nRates; ++i)
                {
                    othername = theData.Urate[j].Rate[i].RateDescription;
                    if (SameName(testname, othername))
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Compares with String.CompareTo, which is culture-aware rather than ordinal, and treats a
        /// result of 0 as equal. A null onename leaves ABcompare at 1 and never matches. A null
        /// othername makes CompareTo return a positive value, so that is no match either.
        /// </summary>
        private bool SameName(string onename, string othername)
        {
            bool same = false;
            int ABcompare = 1;

            if (null != onename)
                ABcompare = onename.CompareTo(othername);

            if (0 == ABcompare)
                same = true;

            return (same);
        }
        /// <summary>
        /// Picks the lowest free code for the checked utility and raises both counts. It then opens
        /// a gap at the code's number by shifting the used slots from there upward by one, and
        /// fills the gap with default values. Example: three electric rates and a free code at
        /// number 2 give nRates 4. The loop copies Rate[2] into Rate[3], then initelec writes the
        /// new rate into Rate[2].
        /// </summary>
        private void initializeanewrate(string newname)
        {
            if (rbElectric.Checked)
            {

                // Each utility has 30 slots and 30 codes. At 30 rates nothing is added and a
                // warning is shown instead.
                if (theData.Urate[0].nRates < 30)
                {
                    InitializeUtilityclass newrate = new InitializeUtilityclass();
                    newrate = seteleccode();
                    theData.Urate[0].nRates++;
                    theData.nRates++;
                    if (radioButton1.Checked)
                    {
                        // The shift runs from the top down, so each slot is copied into the one
                        // above before being overwritten itself. When the new number is already
                        // the last used slot, no shift is needed.
                        if (newrate.number < theData.Urate[0].nRates - 1)
                        {
                            for (int i = theData.Urate[0].nRates - 2; i >= newrate.number; i--)
                            {
                                equateelecrates(theData.Urate[0].Rate[i + 1], theData.Urate[0].Rate[i]);
                            }
                        }

                        // Time of day is stored as RateType 3. The later branches use 0, 1 and 2,
                        // in the same pairing Uratemap and setcombobox rely on.
                        initelec(newname, newrate.code, 3, newrate.number);

                    }
                    else if (radioButton2.Checked)
                    {
                        if (newrate.number < theData.Urate[0].nRates - 1)
                        {
                            for (int i = theData.Urate[0].nRates - 2; i >= newrate.number; i--)
                            {
                                equateelecrates(theData.Urate[0].Rate[i + 1], theData.Urate[0].Rate[i]);
                            }
                        }

                        initelec(newname, newrate.code, 0, newrate.number);
                    }
                    else if (radioButton3.Checked)
                    {
                        if (newrate.number < theData.Urate[0].nRates - 1)
                        {
                            for (int i = theData.Urate[0].nRates - 2; i >= newrate.number; i--)
                            {
                                equateelecrates(theData.Urate[0].Rate[i + 1], theData.Urate[0].Rate[i]);
                            }
                        }

                        initelec(newname, newrate.code, 1, newrate.number);
                    }
                    else if (radioButton4.Checked)
                    {
                        if (newrate.number < theData.Urate[0].nRates - 1)
                        {
                            for (int i = theData.Urate[0].nRates - 2; i >= newrate.number; i--)
                            {
                                equateelecrates(theData.Urate[0].Rate[i + 1], theData.Urate[0].Rate[i]);
                            }
                        }

                        initelec(newname, newrate.code, 2, newrate.number);
                    }
                    else
                    {
                        // With Electric checked but no rate type chosen, the counts raised above
                        // are put back and nothing is added.
                        theData.Urate[0].nRates--;
                        theData.nRates--;
                    }

                }
                else
                {
                    string warn = "You have reached the maximum number of electric rates!";
                    RenameWarning rnw = new RenameWarning();
                    rnw.SetData(warn);
                    rnw.Activate();
                    rnw.Focus();
                    rnw.ShowDialog();
                }

            }
            else if (rbGas.Checked)
            {
                if (theData.Urate[1].nRates < 30)
                {
                    InitializeUtilityclass newgasrate = new InitializeUtilityclass();
                    newgasrate = setgascode();

                    theData.Urate[1].nRates++;
                    theData.nRates++;
                    if (newgasrate.number < theData.Urate[1].nRates - 1)
                    {
                        for (int i = theData.Urate[1].nRates - 2; i >= newgasrate.number; i--)
                        {
                            equateotherrates(theData.Urate[1].Rate[i + 1], theData.Urate[1].Rate[i]);
                        }
                    }
                    // Gas and oil rates are always created with RateType 0, since their lists are
                    // not split by type.
                    initother(newname, newgasrate.code, 0, newgasrate.number, 1);

                }
                else
                {
                    string warn = "You have reached the maximum number of gas rates!";
                    RenameWarning rnw = new RenameWarning();
                    rnw.SetData(warn);
                    rnw.Activate();
                    rnw.Focus();
                    rnw.ShowDialog();
                }
            }
            else if (rbOil.Checked)
            {
                if (theData.Urate[2].nRates < 30)
                {
                    InitializeUtilityclass newoilrate = new InitializeUtilityclass();
                    newoilrate = setoilcode();
                    theData.Urate[2].nRates++;
                    theData.nRates++;
                    if (newoilrate.number < theData.Urate[2].nRates - 1)
                    {
                        for (int i = theData.Urate[2].nRates - 2; i >= newoilrate.number; i--)
                        {
                            equateotherrates(theData.Urate[2].Rate[i + 1], theData.Urate[2].Rate[i]);
                        }
                    }
                    initother(newname, newoilrate.code, 0, newoilrate.number, 2);
                }
                else
                {
                    string warn = "You have reached the maximum number of oil rates!";
                    RenameWarning rnw = new RenameWarning();
                    rnw.SetData(warn);
                    rnw.Activate();
                    rnw.Focus();
                    rnw.ShowDialog();
                }

            }

        }
        /// <summary>
        /// Finds the lowest electric code index still free. Each used rate's code is looked up in
        /// the 30-entry list and its position recorded. After sorting, the first index whose value
        /// differs from the index itself is the gap. Example: used codes 'ELEC', 'ELE0', 'ELE2'
        /// give positions 0, 1, 3, sorted [0, 1, 3, 999, ...]. Index 2 holds 3, so the result is
        /// code 'ELE1' with number 2. With no rates the result is 'ELEC' and 0.
        /// </summary>
        private InitializeUtilityclass seteleccode()
        {
            InitializeUtilityclass newcode = new InitializeUtilityclass();
            newcode.code = null;
            // 999 marks "not found" both here and in othercodes, and it sorts after every real
            // position from 0 to 29.
            newcode.number = 999;
            int[] othercodes = new int[30];
            for (int i = 0; i < 30; i++)
            {
                othercodes[i] = 999;
            }
            string[] tryelecratecodes = new string[30];
            tryelecratecodes[0] = "'ELEC'";
            tryelecratecodes[1] = "'ELE0'";
            tryelecratecodes[2] = "'ELE1'";
            tryelecratecodes[3] = "'ELE2'";
            tryelecratecodes[4] = "'ELE3'";
            tryelecratecodes[5] = "'ELE4'";
            tryelecratecodes[6] = "'ELE5'";
            tryelecratecodes[7] = "'ELE6'";
            tryelecratecodes[8] = "'ELE7'";
            tryelecratecodes[9] = "'ELE8'";
            tryelecratecodes[10] = "'ELE9'";
            tryelecratecodes[11] = "'EL10'";
            tryelecratecodes[12] = "'EL11'";
            tryelecratecodes[13] = "'EL12'";
            tryelecratecodes[14] = "'EL13'";
            tryelecratecodes[15] = "'EL14'";
            tryelecratecodes[16] = "'EL15'";
            tryelecratecodes[17] = "'EL16'";
            tryelecratecodes[18] = "'EL17'";
            tryelecratecodes[19] = "'EL18'";
            tryelecratecodes[20] = "'EL19'";
            tryelecratecodes[21] = "'EL20'";
            tryelecratecodes[22] = "'EL21'";
            tryelecratecodes[23] = "'EL22'";
            tryelecratecodes[24] = "'EL23'";
            tryelecratecodes[25] = "'EL24'";
            tryelecratecodes[26] = "'EL25'";
            tryelecratecodes[27] = "'EL26'";
            tryelecratecodes[28] = "'EL27'";
            tryelecratecodes[29] = "'EL28'";

            // Only used slots are scanned. A rate whose code is not one of the 30 listed keeps 999
            // and blocks no code.
            for (int i = 0; i < theData.Urate[0].nRates; i++)
            {
                for (int j = 0; j < 30; j++)
                {
                    // String == compares content exactly, so a code only counts when it matches
                    // character for character, quotes included.
                    if (theData.Urate[0].Rate[i].RateCode == tryelecratecodes[j])
                    {
                        othercodes[i] = j;
                    }
                }
            }
            Array.Sort(othercodes);
            // k advances in step with ind while the sorted positions run 0, 1, 2 and so on. The
            // first mismatch stops the loop with notuse set to that index.
            int k = 0;

            int notuse = 999;
            int ind = 0;
            while (notuse == 999)
            {
                if (othercodes[ind] == k)
                {
                    k++;
                }
                else
                {
                    notuse = ind;
                }
                ind++;
            }
            // With fewer than 30 rates at least one sorted entry is 999, so the loop stops at an
            // index below 30 and this lookup stays inside the list. The number also serves as the
            // insertion slot in initializeanewrate.
            newcode.code = tryelecratecodes[notuse];
            newcode.number = notuse;
            return newcode;
        }
        /// <summary>
        /// Runs the same lowest-free-code search as seteleccode over the gas rates in Urate[1] and
        /// the gas code list.
        /// </summary>
        private InitializeUtilityclass setgascode()
        {
            InitializeUtilityclass newcode = new InitializeUtilityclass();
            newcode.code = null;
            newcode.number = 999;
            int[] othercodes = new int[30];
            for (int i = 0; i < 30; i++)
            {
                othercodes[i] = 999;
            }
            string[] trygasratecodes = new string[30];
            trygasratecodes[0] = "'GAS '";
            trygasratecodes[1] = "'GAS0'";
            trygasratecodes[2] = "'GAS1'";
            trygasratecodes[3] = "'GAS2'";
            trygasratecodes[4] = "'GAS3'";
            trygasratecodes[5] = "'GAS4'";
            trygasratecodes[6] = "'GAS5'";
            trygasratecodes[7] = "'GAS6'";
            trygasratecodes[8] = "'GAS7'";
            trygasratecodes[9] = "'GAS8'";
            trygasratecodes[10] = "'GAS9'";
            trygasratecodes[11] = "'GA10'";
            trygasratecodes[12] = "'GA11'";
            trygasratecodes[13] = "'GA12'";
            trygasratecodes[14] = "'GA13'";
            trygasratecodes[15] = "'GA14'";
            trygasratecodes[16] = "'GA15'";
            trygasratecodes[17] = "'GA16'";
            trygasratecodes[18] = "'GA17'";
            trygasratecodes[19] = "'GA18'";
            trygasratecodes[20] = "'GA19'";
            trygasratecodes[21] = "'GA20'";
            trygasratecodes[22] = "'GA21'";
            trygasratecodes[23] = "'GA22'";
            trygasratecodes[24] = "'GA23'";
            trygasratecodes[25] = "'GA24'";
            trygasratecodes[26] = "'GA25'";
            trygasratecodes[27] = "'GA26'";
            trygasratecodes[28] = "'GA27'";
            trygasratecodes[29] = "'GA28'";
            for (int i = 0; i < theData.Urate[1].nRates; i++)
            {
                for (int j = 0; j < 30; j++)
                {
                    // The match includes the quotes and the trailing space of the first code, so a
                    // stored code must be exactly 'GAS ' to be recognised.
                    if (theData.Urate[1].Rate[i].RateCode == trygasratecodes[j])
                    {
                        othercodes[i] = j;
                    }
                }
            }
            Array.Sort(othercodes);
            int k = 0;

            int notuse = 999;
            int ind = 0;
            while (notuse == 999)
            {
                if (othercodes[ind] == k)
                {
                    k++;
                }
                else
                {
                    notuse = ind;
                }
                ind++;
            }
            newcode.code = trygasratecodes[notuse];
            newcode.number = notuse;
            return newcode;
        }
        /// <summary>
        /// Runs the same lowest-free-code search as seteleccode over the oil rates in Urate[2] and
        /// the oil code list.
        /// </summary>
        private InitializeUtilityclass setoilcode()
        {
            InitializeUtilityclass newcode = new InitializeUtilityclass();
            newcode.code = null;
            newcode.number = 999;
            int[] othercodes = new int[30];
            for (int i = 0; i < 30; i++)
            {
                othercodes[i] = 999;
            }
            string[] tryoilratecodes = new string[30];
            tryoilratecodes[0] = "'OIL '";
            tryoilratecodes[1] = "'OIL0'";
            tryoilratecodes[2] = "'OIL1'";
            tryoilratecodes[3] = "'OIL2'";
            tryoilratecodes[4] = "'OIL3'";
            tryoilratecodes[5] = "'OIL4'";
            tryoilratecodes[6] = "'OIL5'";
            tryoilratecodes[7] = "'OIL6'";
            tryoilratecodes[8] = "'OIL7'";
            tryoilratecodes[9] = "'OIL8'";
            tryoilratecodes[10] = "'OIL9'";
            tryoilratecodes[11] = "'OI10'";
            tryoilratecodes[12] = "'OI11'";
            tryoilratecodes[13] = "'OI12'";
            tryoilratecodes[14] = "'OI13'";
            tryoilratecodes[15] = "'OI14'";
            tryoilratecodes[16] = "'OI15'";
            tryoilratecodes[17] = "'OI16'";
            tryoilratecodes[18] = "'OI17'";
            tryoilratecodes[19] = "'OI18'";
            tryoilratecodes[20] = "'OI19'";
            tryoilratecodes[21] = "'OI20'";
            tryoilratecodes[22] = "'OI21'";
            tryoilratecodes[23] = "'OI22'";
            tryoilratecodes[24] = "'OI23'";
            tryoilratecodes[25] = "'OI24'";
            tryoilratecodes[26] = "'OI25'";
            tryoilratecodes[27] = "'OI26'";
            tryoilratecodes[28] = "'OI27'";
            tryoilratecodes[29] = "'OI28'";
            for (int i = 0; i < theData.Urate[2].nRates; i++)
            {
                for (int j = 0; j < 30; j++)
                {
                    if (theData.Urate[2].Rate[i].RateCode == tryoilratecodes[j])
                    {
                        othercodes[i] = j;
                    }
                }
            }
            Array.Sort(othercodes);
            int k = 0;

            int notuse = 999;
            int ind = 0;
            while (notuse == 999)
            {
                if (othercodes[ind] == k)
                {
                    k++;
                }
                else
                {
                    notuse = ind;
                }
                ind++;
            }
            newcode.code = tryoilratecodes[notuse];
            newcode.number = notuse;
            return newcode;
        }
        /// <summary>
        /// Overwrites electric slot ratenum with a new rate: the given name, code and RateType,
        /// every charge and tier value 0, HasTransformationCharge true, StartPrimary 6 and
        /// EndPrimary 9. It writes into the existing Rate object, so anything the shift copied into
        /// this slot is fully replaced.
        /// </summary>
        private void initelec(string name, string code, int ratetype, int ratenum)
        {
            theData.Urate[0].Rate[ratenum].RateCode = code;
            theData.Urate[0].Rate[ratenum].RateDescription = name;
            theData.Urate[0].Rate[ratenum].RateType = ratetype;
            theData.Urate[0].Rate[ratenum].CapacityCharge = 0;
            theData.Urate[0].Rate[ratenum].MinimumBill = 0;
            theData.Urate[0].Rate[ratenum].FuelAdjustment = 0;
            theData.Urate[0].Rate[ratenum].Surcharge = 0;
            theData.Urate[0].Rate[ratenum].CustomerCharge = 0;
            theData.Urate[0].Rate[ratenum].TransformationCharge = 0;
            theData.Urate[0].Rate[ratenum].HasTransformationCharge = true;
            theData.Urate[0].Rate[ratenum].RatchetRate = 0;
            theData.Urate[0].Rate[ratenum].StartPrimary = 6;
            theData.Urate[0].Rate[ratenum].EndPrimary = 9;

            for (int j = 0; j < 10; j++)
            {
                theData.Urate[0].Rate[ratenum].Primary.Consumption.EnergyOrPower[j] = 0;
                theData.Urate[0].Rate[ratenum].Primary.Consumption.PricePerUnit[j] = 0;
                theData.Urate[0].Rate[ratenum].Primary.Demand.EnergyOrPower[j] = 0;
                theData.Urate[0].Rate[ratenum].Primary.Demand.PricePerUnit[j] = 0;
                theData.Urate[0].Rate[ratenum].NonPrimary.Consumption.EnergyOrPower[j] = 0;
                theData.Urate[0].Rate[ratenum].NonPrimary.Consumption.PricePerUnit[j] = 0;
                theData.Urate[0].Rate[ratenum].NonPrimary.Demand.EnergyOrPower[j] = 0;
                theData.Urate[0].Rate[ratenum].NonPrimary.Demand.PricePerUnit[j] = 0;
            }
            // A newly allocated ElectricDemandDatas, with every PeakSetting set to 0, replaces
            // whatever schedule the slot held, including one left by the shift.
            theData.Urate[0].Rate[ratenum].DemandSched = new ElectricDemandDatas();
            for (int m = 0; m < 12; m++)
            {
                for (int n = 0; n < 3; n++)
                {
                    for (int k= 0; k < 24; k++)
                    {
                        theData.Urate[0].Rate[ratenum].DemandSched.PeakSetting[m,n, k] = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Applies the same defaults as initelec to slot ratenum of Urate[utilitytype], for gas (1)
        /// or oil (2). DemandSched is left as it was.
        /// </summary>
        private void initother(string name, string code, int ratetype, int ratenum, int utilitytype)
        {
            theData.Urate[utilitytype].Rate[ratenum].RateCode = code;
            theData.Urate[utilitytype].Rate[ratenum].RateDescription = name;
            theData.Urate[utilitytype].Rate[ratenum].RateType = ratetype;
            theData.Urate[utilitytype].Rate[ratenum].CapacityCharge = 0;
            theData.Urate[utilitytype].Rate[ratenum].MinimumBill = 0;
            theData.Urate[utilitytype].Rate[ratenum].FuelAdjustment = 0;
            theData.Urate[utilitytype].Rate[ratenum].Surcharge = 0;
            theData.Urate[utilitytype].Rate[ratenum].CustomerCharge = 0;
            theData.Urate[utilitytype].Rate[ratenum].TransformationCharge = 0;
            theData.Urate[utilitytype].Rate[ratenum].HasTransformationCharge = true;
            theData.Urate[utilitytype].Rate[ratenum].RatchetRate = 0;
            theData.Urate[utilitytype].Rate[ratenum].StartPrimary = 6;
            theData.Urate[utilitytype].Rate[ratenum].EndPrimary = 9;

            for (int j = 0; j < 10; j++)
            {
                theData.Urate[utilitytype].Rate[ratenum].Primary.Consumption.EnergyOrPower[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].Primary.Consumption.PricePerUnit[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].Primary.Demand.EnergyOrPower[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].Primary.Demand.PricePerUnit[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].NonPrimary.Consumption.EnergyOrPower[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].NonPrimary.Consumption.PricePerUnit[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].NonPrimary.Demand.EnergyOrPower[j] = 0;
                theData.Urate[utilitytype].Rate[ratenum].NonPrimary.Demand.PricePerUnit[j] = 0;
            }

        }
        /// <summary>
        /// Copies rate1's values into the existing rate2 object field by field and array element by
        /// element, so the two stay separate objects. Inserts use it to move rates one slot up,
        /// deletes to move them one slot down.
        /// </summary>
        void equateelecrates(UtilityRates rate2, UtilityRates rate1)
        {
            rate2.RateCode = rate1.RateCode;
            rate2.RateDescription = rate1.RateDescription;
            rate2.RateType = rate1.RateType;
            rate2.CapacityCharge = rate1.CapacityCharge;
            rate2.MinimumBill = rate1.MinimumBill;
            rate2.FuelAdjustment = rate1.FuelAdjustment;
            rate2.Surcharge = rate1.Surcharge;
            rate2.CustomerCharge = rate1.CustomerCharge;
            rate2.TransformationCharge = rate1.TransformationCharge;
            rate2.HasTransformationCharge = rate1.HasTransformationCharge;
            rate2.RatchetRate = rate1.RatchetRate;
            rate2.StartPrimary = rate1.StartPrimary;
            rate2.EndPrimary = rate1.EndPrimary;

            for (int j = 0; j < 10; j++)
            {
                rate2.Primary.Consumption.EnergyOrPower[j] = rate1.Primary.Consumption.EnergyOrPower[j];
                rate2.Primary.Consumption.PricePerUnit[j] = rate1.Primary.Consumption.PricePerUnit[j];
                rate2.Primary.Demand.EnergyOrPower[j] = rate1.Primary.Demand.EnergyOrPower[j];
                rate2.Primary.Demand.PricePerUnit[j] = rate1.Primary.Demand.PricePerUnit[j];
                rate2.NonPrimary.Consumption.EnergyOrPower[j] = rate1.NonPrimary.Consumption.EnergyOrPower[j];
                rate2.NonPrimary.Consumption.PricePerUnit[j] = rate1.NonPrimary.Consumption.PricePerUnit[j];
                rate2.NonPrimary.Demand.EnergyOrPower[j] = rate1.NonPrimary.Demand.EnergyOrPower[j];
                rate2.NonPrimary.Demand.PricePerUnit[j] = rate1.NonPrimary.Demand.PricePerUnit[j];
            }
            // The demand schedule is copied only when the copied rate is time of day (RateType 3),
            // into a newly allocated ElectricDemandDatas. For other types rate2 keeps the schedule
            // it already had.
            if (rate2.RateType == 3)
            {
                rate2.DemandSched = new ElectricDemandDatas();
                for (int m = 0; m < 12; m++)
                {
                    for (int n = 0; n < 3; n++)
                    {
                        for (int i = 0; i < 24; i++)
                        {
                            rate2.DemandSched.PeakSetting[m, n, i] = rate1.DemandSched.PeakSetting[m, n, i];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The same value copy as equateelecrates, without the demand schedule, used for gas and
        /// oil slots.
        /// </summary>
        void equateotherrates(UtilityRates rate2, UtilityRates rate1)
        {
            rate2.RateCode = rate1.RateCode;
            rate2.RateDescription = rate1.RateDescription;
            rate2.RateType = rate1.RateType;
            rate2.CapacityCharge = rate1.CapacityCharge;
            rate2.MinimumBill = rate1.MinimumBill;
            rate2.FuelAdjustment = rate1.FuelAdjustment;
            rate2.Surcharge = rate1.Surcharge;
            rate2.CustomerCharge = rate1.CustomerCharge;
            rate2.TransformationCharge = rate1.TransformationCharge;
            rate2.HasTransformationCharge = rate1.HasTransformationCharge;
            rate2.RatchetRate = rate1.RatchetRate;
            rate2.StartPrimary = rate1.StartPrimary;
            rate2.EndPrimary = rate1.EndPrimary;

            for (int j = 0; j < 10; j++)
            {
                rate2.Primary.Consumption.EnergyOrPower[j] = rate1.Primary.Consumption.EnergyOrPower[j];
                rate2.Primary.Consumption.PricePerUnit[j] = rate1.Primary.Consumption.PricePerUnit[j];
                rate2.Primary.Demand.EnergyOrPower[j] = rate1.Primary.Demand.EnergyOrPower[j];
                rate2.Primary.Demand.PricePerUnit[j] = rate1.Primary.Demand.PricePerUnit[j];
                rate2.NonPrimary.Consumption.EnergyOrPower[j] = rate1.NonPrimary.Consumption.EnergyOrPower[j];
                rate2.NonPrimary.Consumption.PricePerUnit[j] = rate1.NonPrimary.Consumption.PricePerUnit[j];
                rate2.NonPrimary.Demand.EnergyOrPower[j] = rate1.NonPrimary.Demand.EnergyOrPower[j];
                rate2.NonPrimary.Demand.PricePerUnit[j] = rate1.NonPrimary.Demand.PricePerUnit[j];
            }

        }
        /// <summary>
        /// Deletes the selected rate after confirmation. The list position is resolved to a Rate
        /// index, through a map for electric and directly for gas and oil. The rates above it are
        /// copied down one slot, both counts drop by one, and the list is rebuilt.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Returns early for the disabled placeholder list and when nothing is selected.
            if (!comboBox1.Enabled || comboBox1.SelectedIndex < 0)
                return;
            // deletetype selects the removal branch: 0 electric, 1 gas, 2 oil. ratenum and
            // ratename hold these starting values until a branch sets them.
            int deletetype = 0;
            int ratenum = 999;
            string ratename = null;
            if (rbElectric.Checked)
            {

                if (radioButton1.Checked)
                {
                    ratenum = electimeofday[comboBox1.SelectedIndex];
                    ratename = theData.Urate[0].Rate[ratenum].RateDescription;
                }
                else if (radioButton2.Checked)
                {
                    ratenum = elecsteppedcost[comboBox1.SelectedIndex];
                    ratename = theData.Urate[0].Rate[ratenum].RateDescription;
                }
                else if (radioButton3.Checked)
                {
                    ratenum = elecmonthly[comboBox1.SelectedIndex];
                    ratename = theData.Urate[0].Rate[ratenum].RateDescription;
                }
                else if (radioButton4.Checked)
                {
                    ratenum = elecannual[comboBox1.SelectedIndex];
                    ratename = theData.Urate[0].Rate[ratenum].RateDescription;
                }
                else
                {
                    // Electric without a checked rate type has no list to delete from.
                    return;
                }

            }
            else if (rbGas.Checked)
            {

                ratename = theData.Urate[1].Rate[comboBox1.SelectedIndex].RateDescription;
                deletetype = 1;
                ratenum = comboBox1.SelectedIndex;
            }
            else if (rbOil.Checked)
            {
                ratename = theData.Urate[2].Rate[comboBox1.SelectedIndex].RateDescription;
                deletetype = 2;
                ratenum = comboBox1.SelectedIndex;
            }
            DeleteConfirm delconf = new DeleteConfirm();
            delconf.SetData(ratename);
            delconf.Activate();
            delconf.Focus();
            delconf.ShowDialog();

            if (delconf.OKtoggle)
            {
                if (deletetype == 0)
                {
                    // Example: with nRates 4, deleting Rate[1] copies Rate[2] into Rate[1] and
                    // Rate[3] into Rate[2], then nRates becomes 3. Rate[3] keeps its old values
                    // but now lies past the count.
                    theData.Urate[0].Rate[ratenum] = new UtilityRates();
                    if (ratenum < theData.Urate[0].nRates - 1)
                    {
                        for (int i = ratenum; i < theData.Urate[0].nRates - 1; i++)
                        {
                            equateelecrates(theData.Urate[0].Rate[i], theData.Urate[0].Rate[i + 1]);
                        }
                    }
                    theData.nRates--;
                    theData.Urate[0].nRates--;
                    // Every later electric rate moved down one index, so the maps are rebuilt; gas
                    // and oil lists use no map.
                    Uratemap();
                }
                else if (deletetype == 1)
                {
                    theData.Urate[1].Rate[ratenum] = new UtilityRates();
                    if (ratenum < theData.Urate[1].nRates - 1)
                    {
                        for (int i = ratenum; i < theData.Urate[1].nRates - 1; i++)
                        {
                            equateotherrates(theData.Urate[1].Rate[i], theData.Urate[1].Rate[i + 1]);
                        }
                    }
                    theData.nRates--;
                    theData.Urate[1].nRates--;
                }
                else if (deletetype == 2)
                {
                    theData.Urate[2].Rate[ratenum] = new UtilityRates();
                    if (ratenum < theData.Urate[2].nRates - 1)
                    {
                        for (int i = ratenum; i < theData.Urate[2].nRates - 1; i++)
                        {
                            equateotherrates(theData.Urate[2].Rate[i], theData.Urate[2].Rate[i + 1]);
                        }
                    }
                    theData.nRates--;
                    theData.Urate[2].nRates--;
                }
                // Rebuilding selects the first remaining entry, or shows the placeholder once the
                // last rate of that type is gone.
                setcombobox();
            }

        }

        /// <summary>
        /// Records the confirmation and the current list position, utility and, for electric, rate
        /// type in UtilityRatesFormChoices. SetData reads these to restore the same view next time.
        /// The form then closes through the button's DialogResult.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
            UtilityRatesFormChoices.SelectedRateName = comboBox1.SelectedIndex;
            // FirstOrDefault returns null when no utility is checked. That is stored as an empty
            // string, which makes SetData skip restoring the utility.
            RadioButton theRadio1 = groupBox1.Controls.OfType<RadioButton>().FirstOrDefault(n => n.Checked);
            UtilityRatesFormChoices.SelectedUtilityType = theRadio1 != null ? theRadio1.Text : "";
 
                // For gas and oil the previously saved rate type is left untouched, since their
                // lists ignore it.
                if (UtilityRatesFormChoices.SelectedUtilityType == "Electric")
                {
                    RadioButton theRadio2 = groupBox2.Controls.OfType<RadioButton>().FirstOrDefault(n => n.Checked);
                    UtilityRatesFormChoices.SelectedRateType = theRadio2 != null ? theRadio2.Text : "";
                }
        }

        /// <summary>
        /// Clears the flag so callers that check OKtoggle see no confirmation; the saved choices
        /// stay as they were.
        /// </summary>
        private void CButton_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
        }


    }
}
