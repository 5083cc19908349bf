/*
 * A modal dialog for picking a fan type and a fan control method, which turns that pair into one
 * part-load-ratio table from FanPLR. SetData copies the caller's values into a private
 * DataSysFans, loads the tables from the folder holding the executing assembly, and checks the
 * matching radio buttons. Checking a radio button runs its CheckedChanged handler, which updates
 * currentfan or currentcontrol, lets fanlogic enable only the controls allowed for that fan, and
 * calls tableselect again. On OK, InterfaceToSystem writes the chosen table and codes back into
 * theData, and the caller reads it through GetData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ZoneLoadsLib;
using ZedGraph;

namespace ALVEREX
{
    public partial class SimpleFanSelection : Form
    {
        /// <summary>
        /// Folder that loadplrtables reads the part-load tables from, set by setpath in SetData.
        /// </summary>
        string enpcpath;
        string buffer;
        /// <summary>
        /// Set only by the OK click. Both buttons close the dialog with DialogResult.Cancel, so the
        /// caller checks this flag, not the dialog result, to see whether OK was pressed.
        /// </summary>
        public bool OKtoggle = false;

        /// <summary>
        /// Fan code: 1 airfoil, 2 axial, 3 plug, 4 forward curved, 5 no fan.
        /// </summary>
        private int currentfan;
        /// <summary>
        /// Row index into theFans.plrinfo and plrname. It keeps its last value when tableselect
        /// finds no matching row.
        /// </summary>
        private int currenttable;
        /// <summary>
        /// Control code: 1 to 4 match the four control radio buttons, and 6 or 7 select constant
        /// volume.
        /// </summary>
        private int currentcontrol;
        private bool constantvolume;

        FanPLR theFans = new FanPLR();

        DataSysFans theData = new DataSysFans();

        public SimpleFanSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The schedule, fanSpec.Value and CombinedEffProduct arrays of inData must be at least
        /// 2x12, 12 and 3 long. PLRatios is not copied in; only InterfaceToSystem fills it.
        /// </summary>
        public void SetData(DataSysFans inData)
        {
            theData.controlType = inData.controlType;
            theData.SystemName = inData.SystemName;
            theData.fanType = inData.fanType;
            theData.IsConstantVolume = inData.IsConstantVolume;

            enpcpath = setpath();

            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    theData.Sched.IsOn[i, j] = inData.Sched.IsOn[i, j];
                }
            }

            for (int i = 0; i < 12; i++)
            {
                theData.fanSpec.Value[i] = inData.fanSpec.Value[i];
            }

            for (int i = 0; i < 3; i++)
            {
                theData.fanSpec.CombinedEffProduct[i] = inData.fanSpec.CombinedEffProduct[i];
            }

            currentcontrol = theData.controlType;
            currentfan = theData.fanType;
            constantvolume = theData.IsConstantVolume;

            // The flag is reset so that a second display of the same form does not inherit an
            // earlier OK.
            OKtoggle = false;
            // This runs last because the radio handlers it triggers read currentfan,
            // currentcontrol and constantvolume.
            CopyDataIn();
        }

        private string setpath()
        {

            // CodeBase is a file URI, so Uri.LocalPath turns it into a plain path, and
            // GetDirectoryName removes the assembly file name.
            buffer = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;

            return Path.GetDirectoryName(new Uri(buffer).LocalPath);
        }
    
        /// <summary>
        /// Returns the form's own DataSysFans instance. It holds the dialog's choices only after OK
        /// has run InterfaceToSystem.
        /// </summary>
        public DataSysFans GetData()
        {
            return theData;
        }

        private void CopyDataIn()
        {
            // The tables must be loaded first, because every tableselect call, including those run
            // by the radio handlers below, scans them.
            theFans.loadplrtables(enpcpath);

            tableselect(currentfan, currentcontrol);
            // Controls are checked before fans so that fanlogic, run by the fan radio, sees the
            // stored control and can replace it when the fan does not allow it.
            controlselect();
            fanselect();
            sname.Text = theData.SystemName;
        }

        private void InterfaceToSystem()
        {
                // Copies the table chosen by the last tableselect call.
                theData.PLRatios.plrinfo = theFans.plrinfo[currenttable];
                theData.PLRatios.plrname = theFans.plrname[currenttable];
                theData.controlType = currentcontrol;
                theData.fanType = currentfan;
                // Each product multiplies a pair of spec values. For example, Value[2] = 0.7 and
                // Value[3] = 0.9 give CombinedEffProduct[0] = 0.63.
                theData.fanSpec.CombinedEffProduct[0] = theData.fanSpec.Value[2] * theData.fanSpec.Value[3];
                theData.fanSpec.CombinedEffProduct[1] = theData.fanSpec.Value[6] * theData.fanSpec.Value[7];
                theData.fanSpec.CombinedEffProduct[2] = theData.fanSpec.Value[10] * theData.fanSpec.Value[11];
        }

        /// <summary>
        /// CheckedChanged also fires when this button is unchecked. currentfan then stays as it is,
        /// but fanlogic and tableselect still run with the current codes. The four fan handlers
        /// differ only in the code they assign.
        /// </summary>
        private void rbAirfoilFan_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAirfoilFan.Checked)
            {
                currentfan = 1;
            }
            fanlogic();
            tableselect(currentfan, currentcontrol);
        }

        private void rbAxialFan_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAxialFan.Checked)
            {
                currentfan = 2;
            }
            fanlogic();
            tableselect(currentfan, currentcontrol);

        }

        private void rbPlugFan_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPlugFan.Checked)
            {
                currentfan = 3;
            }
            fanlogic();
            tableselect(currentfan, currentcontrol);

        }

        private void rbForwardCurved_CheckedChanged(object sender, EventArgs e)
        {
            if (rbForwardCurved.Checked)
            {
                currentfan = 4;
            }
            fanlogic();
            tableselect(currentfan, currentcontrol);

        }

        /// <summary>
        /// The four control handlers set their code only when their button is checked, then pick
        /// the table again. The constant-volume button has no handler, so checking it leaves
        /// currentcontrol unchanged.
        /// </summary>
        private void rbVaricone_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVaricone.Checked == true)
            {
                currentcontrol = 1;
            }
                tableselect(currentfan, currentcontrol);

        }

        private void rbGuideVane_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGuideVane.Checked == true)
            {
                currentcontrol = 2;
            }
                tableselect(currentfan, currentcontrol);

        }

        private void rbDamper_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDamper.Checked == true)
            {
                currentcontrol = 3;
            }
                tableselect(currentfan, currentcontrol);

        }

        private void rbVFD_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVFD.Checked == true)
            {
                currentcontrol = 4;
            }
                tableselect(currentfan, currentcontrol);

        }

        /// <summary>
        /// No radio button stands for code 5, so fanlogic is called directly to clear and disable
        /// everything. Codes 1 to 4 reach fanlogic through the fan's CheckedChanged handler.
        /// </summary>
        private void fanselect()
        {
            if (currentfan == 1)
            {
                rbAirfoilFan.Checked = true;
            }
            else if (currentfan == 2)
            {
                rbAxialFan.Checked = true;
            }
            else if (currentfan == 3)
            {
                rbPlugFan.Checked = true;
            }
            else if (currentfan == 4)
            {
                rbForwardCurved.Checked = true;
            }
            else if (currentfan == 5)
            {
                fanlogic();
            }
        }

        private void controlselect()
        {
            if (currentcontrol == 1)
            {
                rbVaricone.Checked = true;
            }
            else if (currentcontrol == 2)
            {
                rbGuideVane.Checked = true;
            }
            else if (currentcontrol == 3)
            {
                rbDamper.Checked = true;
            }
            else if (currentcontrol == 4)
            {
                rbVFD.Checked = true;
            }
            else if (currentcontrol == 6 || currentcontrol == 7)
            {
                rbConstantVolume.Checked = true;
            }
        }

        /// <summary>
        /// Scans every row up to plrindex, so when several rows match the pair, the last one wins.
        /// For example, if rows 3 and 8 both have fan 2 and control 4, currenttable becomes 8.
        /// </summary>
        private void tableselect(int fan, int control)
        {
            for (int i = 0; i < theFans.plrindex; i++)
            {
                if (theFans.plrtype[i, 0] == fan)
                {
                    if (theFans.plrtype[i, 1] == control)
                    {
                        currenttable = i;
                    }
                }
            }
        }

        private void fanlogic()
        {
            // Constant-volume systems allow every fan type but only the constant-volume control.
            if (constantvolume)
            {
                enablefans();
                rbVaricone.Enabled = false;
                rbGuideVane.Enabled = false;
                rbDamper.Enabled = false;
                rbVFD.Enabled = false;
                rbConstantVolume.Enabled = true;
                rbConstantVolume.Checked = true;
            }
            else
            {
                if (currentfan == 1)
                {
                    enablefans();
                    rbVaricone.Enabled = false;
                    rbGuideVane.Enabled = true;
                    rbDamper.Enabled = true;
                    rbVFD.Enabled = true;
                    rbConstantVolume.Enabled = false;
                    // Variable fan width is disabled for this fan, so a stored control of 1 is
                    // replaced with VFD. Checking rbVFD runs its handler, which sets
                    // currentcontrol to 4 and picks the table again.
                    if (currentcontrol == 1)
                    {
                        rbVFD.Checked = true;
                    }
                }
                else if (currentfan == 2)
                {
                    enablefans();
                    rbVaricone.Enabled = false;
                    rbGuideVane.Enabled = true;
                    rbDamper.Enabled = true;
                    rbVFD.Enabled = true;
                    rbConstantVolume.Enabled = false;
                    if (currentcontrol == 1)
                    {
                        rbVFD.Checked = true;
                    }
                }
                else if (currentfan == 3)
                {
                    enablefans();
                    rbVaricone.Enabled = true;
                    rbGuideVane.Enabled = true;
                    rbDamper.Enabled = false;
                    rbVFD.Enabled = true;
                    rbConstantVolume.Enabled = false;
                    // For plug fans the damper is the disallowed control, so a stored damper
                    // setting (3) is the one moved to VFD.
                    if (currentcontrol == 3)
                    {
                        rbVFD.Checked = true;
                    }
                }
                else if (currentfan == 4)
                {
                    enablefans();
                    rbVaricone.Enabled = false;
                    rbGuideVane.Enabled = true;
                    rbDamper.Enabled = true;
                    rbVFD.Enabled = true;
                    rbConstantVolume.Enabled = false;
                    if (currentcontrol == 1)
                    {
                        rbVFD.Checked = true;
                    }
                }
                else if (currentfan == 5)//NoFan
                {
                    // For no fan, every button is unchecked and disabled, so nothing can be picked
                    // and the table stays as tableselect last left it.
                    rbVaricone.Enabled = false;
                    rbGuideVane.Enabled = false;
                    rbDamper.Enabled = false;
                    rbVFD.Enabled = false;
                    rbConstantVolume.Enabled = false;
                    rbVaricone.Checked = false;
                    rbGuideVane.Checked = false;
                    rbDamper.Checked = false;
                    rbVFD.Checked = false;
                    rbConstantVolume.Checked = false;

                    rbAirfoilFan.Enabled = false;
                    rbAxialFan.Enabled = false;
                    rbForwardCurved.Enabled = false;
                    rbPlugFan.Enabled = false;
                    rbAirfoilFan.Checked = false;
                    rbAxialFan.Checked = false;
                    rbForwardCurved.Checked = false;
                    rbPlugFan.Checked = false;
                }
            }
        }

        private void enablefans()
        {
            rbAxialFan.Enabled = true;
            rbAirfoilFan.Enabled = true;
            rbForwardCurved.Enabled = true;
            rbPlugFan.Enabled = true;
        }


        /// <summary>
        /// Only OK copies the choices into theData. Cancel leaves theData as SetData filled it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
                OKtoggle = true;
                InterfaceToSystem();          
        }

        private void button2_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
        }

        private void SimpleFanSelection_Load(object sender, EventArgs e)
        {

        }
        }
}
