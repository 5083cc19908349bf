/*
 * Edits the heating-coil type and control mode of a templatevavcoil. SetData copies the relevant
 * fields into a private object and checks the matching radio buttons. Either button writes the
 * selections back and closes the form, and then the caller reads GetData and forward.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;


namespace WindowsFormsApplication1
{
    public partial class Form114 : Form
    {
        public Form114()
        {
            InitializeComponent();
        }
        private EnergyPlusLibrary.templatevavcoil coil = new templatevavcoil();
        bool si;
        public bool forward;

        public void SetData(EnergyPlusLibrary.templatevavcoil input, bool insi, bool inautosize)
        {
            coil.coilavailschedule = input.coilavailschedule;
            coil.coilsetpoint = input.coilsetpoint;
            coil.coilsetpointschedule = input.coilsetpointschedule;
            coil.coilcontrol = input.coilcontrol;
            coil.coiltype = input.coiltype;
            coil.gaseff = input.gaseff;
            coil.coilcapacity = input.coilcapacity;
            si = insi;
            forward = false;
            DatatoInterface();
        }
        public EnergyPlusLibrary.templatevavcoil GetData()
        {
            return coil;
        }



        /// <summary>
        /// Type codes run 1 to 4 for None, Electric, Gas and Hot Water. Control codes are 1 for
        /// fixed setpoint and 2 for outside-air reset. Any other code leaves that group unchecked.
        /// </summary>
        void DatatoInterface()
        {
            if (coil.coiltype == 1) radioButton1.Checked = true;
            if (coil.coiltype == 2) rbElectric.Checked = true;
            if (coil.coiltype == 3) rbGas.Checked = true;
            if (coil.coiltype == 4) rbHotWater.Checked = true;
            if (coil.coilcontrol == 1) rbFixedSetpoint.Checked = true;
            if (coil.coilcontrol == 2) rbOutsideReset.Checked = true;
           
        }

        /// <summary>
        /// If a group has no checked button, the code copied in SetData stays unchanged.
        /// </summary>
        void InterfacetoData()
        {
            if (radioButton1.Checked) coil.coiltype = 1;
            if (rbElectric.Checked) coil.coiltype = 2;
            if (rbGas.Checked) coil.coiltype = 3;
            if (rbHotWater.Checked) coil.coiltype = 4;
            if (rbFixedSetpoint.Checked == true) coil.coilcontrol = 1;
            if (rbOutsideReset.Checked == true) coil.coilcontrol = 2;
          
        }

        /// <summary>
        /// Both buttons save before closing; forward tells the caller which direction was chosen.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            forward = true;

            InterfacetoData();
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            forward = false;

            InterfacetoData();
            Close();
        }
    }
}
