/*
 * Edits a cooling-coil record through two radio groups: compressor arrangement and coil control.
 * One SetData overload copies fields from the caller's record into a private templatevavcoil.
 * DatatoInterface then checks the matching buttons. Either button runs InterfacetoData to write
 * the choices back into that object before the form closes. The caller then reads the result with
 * Getcoil, or with Getcoil2 for the simpler templatecoil shape, and reads forward to learn whether
 * Next or Back was pressed.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;



namespace WindowsFormsApplication1
{
    public partial class Form113 : Form
    {
        /// <summary>
        /// Working copy that every SetData, Getcoil and InterfacetoData call reads or writes, so
        /// changes stay here until a getter is called.
        /// </summary>
        private EnergyPlusLibrary.templatevavcoil coil = new templatevavcoil();
        bool firsttimethrough;
        public bool forward;
        bool vav;
        bool si;
        bool autosize;

        public Form113()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shrinks the form to 488 pixels wide; the coil-control group sits at x=471, so this
        /// overload shows mainly the compressor choices. The templatecoil schedule goes into
        /// coilavailschedule, the field Getcoil2 later maps back to coilschedule.
        /// </summary>
        public void SetData(EnergyPlusLibrary.templatecoil input, bool insi, bool inautosize)
        {
            Width = 488;
            firsttimethrough = true;
            coil.coilavailschedule = input.coilschedule;
            coil.coilcapacity = input.coilcapacity;
            coil.coilcop = input.coilcop;
            coil.compressor = input.compressor;
            coil.minratio = input.minratio;
            coil.plfequation1 = input.plfequation1;
            coil.plfequation2 = input.plfequation2;
            coil.ratedshr = input.ratedshr;
            
            si = insi;
            autosize = inautosize;
            DatatoInterface();
        }
        /// <summary>
        /// Copies the VAV fields, including setpoint, control and type, and resets forward so that
        /// closing the window any other way reads as going back.
        /// </summary>
        public void SetData(EnergyPlusLibrary.templatevavcoil input, bool insi, bool inautosize)
        {
           
            firsttimethrough = true;
            coil.coilavailschedule = input.coilavailschedule;
            coil.coilcop = input.coilcop;
            coil.coilsetpoint = input.coilsetpoint;
            coil.coilsetpointschedule = input.coilsetpointschedule;
            coil.coilcontrol = input.coilcontrol;
            coil.coiltype = input.coiltype;
            coil.compressor = input.compressor;
            coil.minratio = input.minratio;
            coil.plfequation1 = input.plfequation1;
            coil.plfequation2 = input.plfequation2;
            coil.ratedshr = input.ratedshr;
            coil.coilcapacity = input.coilcapacity;
            forward = false;
            si = insi;
            autosize = inautosize;
            DatatoInterface();
        }

        public EnergyPlusLibrary.templatevavcoil Getcoil()
        {
            return coil;
        }

        /// <summary>
        /// Builds a new templatecoil holding only the fields the simpler overload of SetData
        /// accepts, with coilavailschedule renamed back to coilschedule.
        /// </summary>
        public EnergyPlusLibrary.templatecoil Getcoil2()
        {
            EnergyPlusLibrary.templatecoil data = new templatecoil();
            data.coilcapacity = coil.coilcapacity;
            data.coilcop = coil.coilcop;
            data.coilschedule = coil.coilavailschedule;
            data.compressor = coil.compressor;
            data.minratio = coil.minratio;
            data.plfequation1 = coil.plfequation1;
            data.plfequation2 = coil.plfequation2;
            data.ratedshr = coil.ratedshr;
            return data;
        }

        /// <summary>
        /// Each equation name checks exactly one compressor button, and a blank name falls back to
        /// "2 Scrolls, Standard". A name that matches none leaves the group unchecked, and
        /// InterfacetoData then keeps the old value. Control codes map 1 to fixed, 2 to zone reset
        /// and 3 to outside-air reset.
        /// </summary>
        void DatatoInterface()
        {
            if (coil.plfequation1 == "One_Scroll_with_HGB") rb1ScrollHGB.Checked = true;
            if (coil.plfequation1 == "One_Scroll_with_Cycling") rb1ScrollCycling.Checked = true;
            if (coil.plfequation1 == "One_Scroll_with_Digital") rb1ScrollDigital.Checked = true;
            if (coil.plfequation1 == "Scrolls_1_STD_1_STD") rbScroll.Checked = true;
            if (coil.plfequation1 == "Scrolls_1_HGB_1_STD1") rbScrollHGB.Checked = true;
            if (coil.plfequation1 == "Scrolls_1_Digital_1_STD") rbScroll1Digital.Checked = true;
            if (coil.plfequation1 == "Scrolls_1_Digital_1_Digital") rbScroll2Digital.Checked = true;
            if (coil.plfequation1 == "One_Screw") rb1Screw.Checked = true;
            if (coil.plfequation1 == "Two_Screw") rbScrew.Checked = true;
            if (coil.plfequation1 == "One_Recip") rb1recip.Checked = true;
            if (coil.plfequation1 == "Two_Recip") rbReciprocating.Checked = true;
            if (coil.plfequation1 == "") rbScroll.Checked = true;
            if (coil.coilcontrol == 1) rbFixedSetpoint.Checked = true;
            if (coil.coilcontrol == 2) rbZoneReset.Checked = true;
            if (coil.coilcontrol == 3) rbOutsideReset.Checked = true;
           
        }

        /// <summary>
        /// Each compressor button writes its equation name and clears plfequation2. Every branch
        /// sets compressor to 1. Because the buttons share one group box, at most one branch runs.
        /// </summary>
        void InterfacetoData()
        {
            if (rb1ScrollHGB.Checked == true)
            {
                coil.plfequation1 = "One_Scroll_with_HGB";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rb1ScrollCycling.Checked == true)
            {
                coil.plfequation1 = "One_Scroll_with_Cycling";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rb1ScrollDigital.Checked == true)
            {
                coil.plfequation1 = "One_Scroll_with_Digital";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rbScroll.Checked == true)
            {
                coil.plfequation1 = "Scrolls_1_STD_1_STD";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }     
            
            if (rbScrollHGB.Checked == true)
            {
                // Only this two-scroll arrangement carries a second part-load equation name,
                // ending in 2 where the first ends in 1.
                coil.plfequation1 = "Scrolls_1_HGB_1_STD1";
                coil.plfequation2 = "Scrolls_1_HGB_1_STD2";
                coil.compressor = 1;
            }
            if (rbScroll1Digital.Checked == true)
            {
                coil.plfequation1 = "Scrolls_1_Digital_1_STD";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rbScroll2Digital.Checked == true)
            {
                coil.plfequation1 = "Scrolls_1_Digital_1_Digital";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }

            if (rb1Screw.Checked == true)
            {
                coil.plfequation1 = "One_Screw";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rbScrew.Checked == true)
            {
                coil.plfequation1 = "Two_Screw";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rb1recip.Checked == true)
            {
                coil.plfequation1 = "One_Recip";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }
            if (rbReciprocating.Checked == true)
            {
                coil.plfequation1 = "Two_Recip";
                coil.plfequation2 = "";
                coil.compressor = 1;
            }




            if (rbFixedSetpoint.Checked == true) coil.coilcontrol = 1;
            if (rbZoneReset.Checked == true) coil.coilcontrol = 2;
            if (rbOutsideReset.Checked == true) coil.coilcontrol = 3;
            // When vav is set, a non-blank equation gives compressor 1 and a minimum ratio of
            // 0.333. A blank equation sets both to 0.
            if (vav == true)
            {
                if (coil.plfequation1 != "")
                {
                    coil.compressor = 1;
                    coil.minratio = 0.333;
                }
                else
                {
                    coil.compressor = 0;
                    coil.minratio = 0;
                }
            }
        }

     

        /// <summary>
        /// Next and Back both save the selections; they differ only in the forward flag the caller
        /// reads after the form closes.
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
