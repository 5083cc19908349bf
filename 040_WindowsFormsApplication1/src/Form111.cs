/*
 * Edits the fan type, fan control and fan position of a templatevavfan record in a dialog. SetData
 * copies the caller's record into fandatavav and fills the position list and the coefficient
 * tables. It then turns the stored fullfancurve code into one checked fan button and one checked
 * control button, and the CheckedChanged handlers run fanlogic to enable only the pairs that have
 * a code. On Back or Next, InterfacetoData writes the position and checkradio re-encodes the
 * checked pair into fullfancurve. finaltest then replaces tf.fancoeffs from the tables only when
 * that code differs from the one loaded, and GetData hands back fandatavav.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Summary description for Form111.
    /// </summary>
    public class Form111 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds fullfancurve as SetData loaded it. finaltest compares against it, so coefficients
        /// are replaced only when the user ends on a different fan and control pair.
        /// </summary>
        private int startingfullfancontrol;
        private bool autosize;

        /// <summary>
        /// Five-element coefficient sets that setcoeff copies into fancoefficients. setupfancoeffs
        /// fills them and must run before setcoeff. The sets ending in 0, 1 and 2 come in threes,
        /// and interpfunction picks or blends within each three.
        /// </summary>
        private double[] ivd = new double[5];
        private double[] dd = new double[5];
        private double[] vfd = new double[5];
        private double[] apdxg = new double[5];
        private double[] aaoninletvane0 = new double[5];
        private double[] aaoninletvane1 = new double[5];
        private double[] aaoninletvane2 = new double[5];
        private double[] aaondischdamper = new double[5];
        private double[] aaonvfd0 = new double[5];
        private double[] aaonvfd1 = new double[5];
        private double[] aaonvfd2 = new double[5];
        private double[] aaonvaneaxialcp0 = new double[5];
        private double[] aaonvaneaxialcp1 = new double[5];
        private double[] aaonvaneaxialcp2 = new double[5];
        private double[] aaonplugfanvw0 = new double[5];
        private double[] aaonplugfanvw1 = new double[5];
        private double[] aaonplugfanvw2 = new double[5];
        private double[] quanoto2plugfanvw0 = new double[5];
        private double[] quanoto2plugfanvw1 = new double[5];
        private double[] quanoto2plugfanvw2 = new double[5];
        /// <summary>
        /// Every entry is -999. setcoeff uses this set when fullfancurve is negative.
        /// </summary>
        private double[] blank = new double[5];
        /// <summary>
        /// Working copy of the five curve coefficients. It starts as the input's tf.fancoeffs, and
        /// finaltest writes it into the record only when the code has changed.
        /// </summary>
        private double[] fancoefficients = new double[5];
        /// <summary>
        /// The record this form edits and GetData returns. SetData replaces it with a newly
        /// constructed instance.
        /// </summary>
        private templatevavfan fandatavav = new templatevavfan();
        private bool firsttimethrough;
        private bool si;
        private bool vav;
        /// <summary>
        /// Public so the caller can tell which button closed the form: true after Next, false after
        /// Back.
        /// </summary>
        public bool forward;
        /// <summary>
        /// totaleff divided by motoreff, rounded to two places, or -999 when SetData cannot form
        /// that ratio.
        /// </summary>
        private double faneff;
        /// <summary>
        /// Fan type taken by setradio from the checked fan button: 1 airfoil, 2 axial, 3 plug, 4
        /// forward curved.
        /// </summary>
        private int currentfan;
        

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the eight control buttons. Because they share this container, checking one clears
        /// the others, so at most one control test in checkradio fires per fan type.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbVFD;
        private System.Windows.Forms.RadioButton rbDamper;
        private System.Windows.Forms.RadioButton rbGuideVane;
        private System.Windows.Forms.RadioButton rbVaricone;
        /// <summary>
        /// Holds the four fan-type buttons, which are mutually exclusive in the same way.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbForwardCurved;
        private System.Windows.Forms.RadioButton rbPlugFan;
        private System.Windows.Forms.RadioButton rbAxialFan;
        private System.Windows.Forms.RadioButton rbAirfoilFan;
        /// <summary>
        /// Position list. setupcombo adds its items, and the selected index plus one is stored as
        /// fanposition.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// button1 is Back and button4 is Next. Both save and close, differing only in forward.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.RadioButton rbapdxG;
        private System.Windows.Forms.RadioButton rbEPvfd;
        private System.Windows.Forms.RadioButton rbEPdamper;
        private System.Windows.Forms.RadioButton rbEPGuideVane;

        /// <summary>
        /// InitializeComponent only builds the controls; the form shows no record until SetData is
        /// called.
        /// </summary>
        public Form111()
        {
            InitializeComponent();
        }

		
	    /// <summary>
	    /// Loads a record into the form. Order matters here: setupcombo must add the list items
	    /// before DatatoInterface sets SelectedIndex, which throws for an index past the items.
	    /// setupfancoeffs must fill the tables before finaltest can call setcoeff.
	    /// </summary>
	    public void SetData(templatevavfan input, bool insi, bool inautosize)
		{
		    this.autosize = inautosize;
			this.firsttimethrough = true;
		    this.si = insi;
		    // The form keeps its own newly constructed record and copies each field into it, with
		    // the coefficients copied element by element.
		    this.fandatavav = new templatevavfan();
            this.fandatavav.opmodeschedule = input.opmodeschedule;
            this.fandatavav.totaleff = input.totaleff;
            this.fandatavav.fanpress = input.fanpress;
            this.fandatavav.motoreff = input.motoreff;
            this.fandatavav.motorinairstream = input.motorinairstream;
            this.fandatavav.fanposition = input.fanposition;
            this.fandatavav.fancontrol = input.fancontrol;
		    this.fandatavav.maxflowrate = input.maxflowrate;
		    this.fandatavav.minflowrate = input.minflowrate;
		    this.vav = true;

            // The coefficients go into both the record and the working copy, so finaltest can
            // leave them untouched when the code does not change.
            for (int i = 0; i < 5; i++)
            {
                this.fandatavav.tf.fancoeffs[i] = input.tf.fancoeffs[i];
                this.fancoefficients[i] = this.fandatavav.tf.fancoeffs[i];
            }

            this.fandatavav.tf.fullfancurve = input.tf.fullfancurve;
            this.fandatavav.tf.minstaticpress = input.tf.minstaticpress;
            this.fandatavav.tf.name = input.tf.name;


			// Snapshot of the loaded code, taken before any radio event can run checkradio.
			this.startingfullfancontrol = this.fandatavav.tf.fullfancurve;
		    double test = -999;
		    // Example: totaleff 0.6 and motoreff 0.9 give 0.6667, stored as 0.67. A negative
		    // totaleff, or a motoreff of zero or less, leaves -999, which also keeps the division
		    // away from zero.
		    if (this.fandatavav.totaleff >= 0.0 && this.fandatavav.motoreff > 0.0)
		    {
		        test = this.fandatavav.totaleff / this.fandatavav.motoreff;
		        this.faneff = Math.Round(test, 2);
		    }
		    else
		    {
		        this.faneff = test;
		    }


            // forward starts true; only the Back button sets it false.
            this.forward = true;
            this.setupcombo();
            this.setupfancoeffs();
            // DatatoInterface checks radio buttons, which raises CheckedChanged and runs fanlogic
            // before SetData returns.
            this.DatatoInterface();
		    this.firsttimethrough = false;
		}

		/// <summary>
		/// Returns the form's record. Back and Next have written the position and fullfancurve into
		/// it, plus fancoeffs when the code changed.
		/// </summary>
		public templatevavfan GetData()
		{
			return this.fandatavav;
		}

		/// <summary>
		/// Maps fanposition onto the list: 0 clears the selection, 1 selects "Blow Through" at
		/// index 0, and 2 selects "Draw Through" at index 1. A negative value leaves the selection
		/// as it was.
		/// </summary>
		private void DatatoInterface()
		{
            if (this.fandatavav.fanposition == 0)
            {
                // With no selection, InterfacetoData stores 0 again unless the user picks a
                // position.
                this.comboBox1.SelectedIndex = -1;
            }
            else if (this.fandatavav.fanposition > 0)
            {
                this.comboBox1.SelectedIndex = this.fandatavav.fanposition - 1;
            }
            // Buttons are set after the list; the two steps do not depend on each other.
            this.setradio();
		}

        /// <summary>
        /// Decodes tf.fullfancurve into one fan-type button and one control button. Indices 0-14
        /// pair a fan type with an EPDefault or Appendix G control, and 15-27 pair it with a
        /// specific control. An index outside 0-27 checks nothing, so currentfan keeps its earlier
        /// value.
        /// </summary>
        private void setradio()
        {
            if (this.fandatavav.tf.fullfancurve == 0)
            {
                // Setting Checked raises CheckedChanged and so runs fanlogic while the buttons are
                // still being set.
                this.rbEPGuideVane.Checked = true;
                this.rbAirfoilFan.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 1)
            {
                this.rbEPdamper.Checked = true;
                this.rbAirfoilFan.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 2)
            {
                this.rbEPvfd.Checked = true;
                this.rbAirfoilFan.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 3)
            {
                this.rbapdxG.Checked = true;
                this.rbAirfoilFan.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 4)
            {
                this.rbAxialFan.Checked = true;
                this.rbEPGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 5)
            {
                this.rbAxialFan.Checked = true;
                this.rbEPdamper.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 6)
            {
                this.rbAxialFan.Checked = true;
                this.rbEPvfd.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 7)
            {
                this.rbAxialFan.Checked = true;
                this.rbapdxG.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 8)
            {
                this.rbPlugFan.Checked = true;
                this.rbEPGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 9)
            {
                this.rbPlugFan.Checked = true;
                this.rbEPvfd.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 10)
            {
                this.rbPlugFan.Checked = true;
                this.rbapdxG.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 11)
            {
                this.rbForwardCurved.Checked = true;
                this.rbEPGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 12)
            {
                this.rbForwardCurved.Checked = true;
                this.rbEPdamper.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 13)
            {
                this.rbForwardCurved.Checked = true;
                this.rbEPvfd.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 14)
            {
                this.rbForwardCurved.Checked = true;
                this.rbapdxG.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 15)
            {
                this.rbAirfoilFan.Checked = true;
                this.rbGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 16)
            {
                this.rbAirfoilFan.Checked = true;
                this.rbDamper.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 17)
            {
                this.rbAirfoilFan.Checked = true;
                this.rbVFD.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 18)
            {
                this.rbAxialFan.Checked = true;
                this.rbGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 19)
            {
                this.rbAxialFan.Checked = true;
                this.rbDamper.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 20)
            {
                this.rbAxialFan.Checked = true;
                this.rbVFD.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 21)
            {
                this.rbPlugFan.Checked = true;
                this.rbVaricone.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 22)
            {
                this.rbPlugFan.Checked = true;
                this.rbVaricone.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 23)
            {
                this.rbPlugFan.Checked = true;
                this.rbGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 24)
            {
                this.rbPlugFan.Checked = true;
                this.rbVFD.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 25)
            {
                this.rbForwardCurved.Checked = true;
                this.rbGuideVane.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 26)
            {
                this.rbForwardCurved.Checked = true;
                this.rbDamper.Checked = true;
            }
            else if (this.fandatavav.tf.fullfancurve == 27)
            {
                this.rbForwardCurved.Checked = true;
                this.rbVFD.Checked = true;
            }
        
            // The fan buttons share a group box, so at most one of these tests holds. If none is
            // checked, currentfan keeps its value.
            if (rbAirfoilFan.Checked)
            {
                this.currentfan = 1;
            }
            if (rbAxialFan.Checked)
            {
                this.currentfan = 2;
            }
            if (rbPlugFan.Checked)
            {
                this.currentfan = 3;
            }
            if (rbForwardCurved.Checked)
            {
                this.currentfan = 4;
            }
        }

        /// <summary>
        /// Inverse of setradio: encodes the checked fan and control pair into fullfancurve.
        /// Example: Axial Fan with EPDefault Damper gives 5, and Forward Curved with Variable
        /// Frequency Drive gives 27. If no control listed under the checked fan is checked,
        /// fullfancurve keeps its loaded value.
        /// </summary>
        private void checkradio()
        {
            if (this.rbAirfoilFan.Checked)
            {
                if (this.rbEPGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 0;
                }
                if (this.rbEPdamper.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 1;
                }
                if (this.rbEPvfd.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 2;
                }
                if (this.rbapdxG.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 3;
                }


                if (this.rbGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 15;
                }
                if (this.rbDamper.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 16;
                }
                if (this.rbVFD.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 17;
                }
            }
            if (this.rbAxialFan.Checked)
            {
                if (this.rbEPGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 4;
                }
                if (this.rbEPdamper.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 5;
                }
                if (this.rbEPvfd.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 6;
                }
                if (this.rbapdxG.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 7;
                }


                if (this.rbGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 18;
                }
                if (this.rbDamper.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 19;
                }
                if (this.rbVFD.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 20;
                }
            }
            if (this.rbPlugFan.Checked)
            {
                if (this.rbEPGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 8;
                }
                if (this.rbEPvfd.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 9;
                }
                if (this.rbapdxG.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 10;
                }
                if (this.rbVaricone.Checked)
                {
                    // setradio shows both 21 and 22 as Plug Fan with Variable Fan Width, so the
                    // buttons alone can't tell them apart. Keeping a loaded 22 preserves it across
                    // a round trip, and any other earlier code becomes 21.
                    if (this.fandatavav.tf.fullfancurve == 22)
                    {
                        this.fandatavav.tf.fullfancurve = 22; //could be two different things
                    }
                    else
                    {
                        this.fandatavav.tf.fullfancurve = 21;
                    }
                }
                if (this.rbGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 23;
                }
                if (this.rbVFD.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 24;
                }
            }
            if (this.rbForwardCurved.Checked)
            {
                if (this.rbEPGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 11;
                }
                if (this.rbEPdamper.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 12;
                }
                if (this.rbEPvfd.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 13;
                }
                if (this.rbapdxG.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 14;
                }


                if (this.rbGuideVane.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 25;
                }
                if (this.rbDamper.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 26;
                }
                if (this.rbVFD.Checked)
                {
                    this.fandatavav.tf.fullfancurve = 27;
                }

            }
        }


        /// <summary>
        /// Picks or blends three coefficient sets, with tf.minstaticpress as the selector. Zero or
        /// below gives input1, exactly 1 gives input2, and 2 or above gives input3; values in
        /// between blend the two neighbours linearly. Example: 1.5 calls interp(input2, input3,
        /// 0.5). The whole-number cases return the given array itself, and setcoefficients then
        /// copies its elements.
        /// </summary>
        private double[] interpfunction(double[] input1, double[] input2, double[] input3)
        {
            double spress = this.fandatavav.tf.minstaticpress;
            double[] returned = new double[5];
            if (spress <= 0)
            {
                returned = input1;
            }
            else if (spress == 1)
            {
                returned = input2;
            }
            else if (spress >= 2)
            {
                returned = input3;
            }
            else if (spress > 0 && spress < 1)
            {
                // Example with the inlet vane sets at 0.5: the first element is 0.3942 + (0.3842 -
                // 0.3942) * 0.5 = 0.3892.
                returned = this.interp(input1, input2, spress);
            }
            else if (spress > 1 && spress < 2)
            {
                returned = this.interp(input2, input3, spress - 1);
            }
            return returned;
        }
        /// <summary>
        /// Element-wise linear blend of the first five entries. A diff of 0 yields in1's values and
        /// 1 yields in2's. Both arrays need at least five elements, or indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        private double[] interp(double[] in1, double[] in2, double diff)
        {
            double[] temparr = new double[5];
            for (int i = 0; i < 5; i++)
            {
                temparr[i] = in1[i] + (in2[i] - in1[i])*diff;
            }
            return temparr;
        }

        /// <summary>
        /// Fills the fixed coefficient tables. Each SetData call writes the same values again, so
        /// running it more than once leaves the tables unchanged.
        /// </summary>
        private void setupfancoeffs()
        {
        
            this.blank[0] = -999;
            this.blank[1] = -999;
            this.blank[2] = -999;
            this.blank[3] = -999;
            this.blank[4] = -999;
            
            this.ivd[0] = 0.35071223;
            this.ivd[1] = 0.30850535;
            this.ivd[2] = -0.54137364;
            this.ivd[3] = 0.87198823;
            this.ivd[4] = 0;

            this.dd[0] = 0.37073425;
            this.dd[1] = 0.97250253;
            this.dd[2] = -0.34240761;
            this.dd[3] = 0;
            this.dd[4] = 0;

            this.vfd[0] = 0.0015302446;
            this.vfd[1] = 0.0052080574;
            this.vfd[2] = 1.1086242;
            this.vfd[3] = -0.11635563;
            this.vfd[4] = 0;

            this.apdxg[0] = 0.0013;
            this.apdxg[1] = 0.147;
            this.apdxg[2] = 0.9506;
            this.apdxg[3] = -0.0998;
            this.apdxg[4] = 0;

            this.aaoninletvane0[0] = 0.3942;
            this.aaoninletvane0[1] = 0.2583;
            this.aaoninletvane0[2] = -0.1007;
            this.aaoninletvane0[3] = 0.0282;
            this.aaoninletvane0[4] = 0.4225;

            this.aaoninletvane1[0] = 0.3842;
            this.aaoninletvane1[1] = 0.5298;
            this.aaoninletvane1[2] = -0.9494;
            this.aaoninletvane1[3] = 1.285;
            this.aaoninletvane1[4] = -0.2477;

            this.aaoninletvane2[0] = 0.395;
            this.aaoninletvane2[1] = 0.5194;
            this.aaoninletvane2[2] = -0.7316;
            this.aaoninletvane2[3] = 1.0237;
            this.aaoninletvane2[4] = -0.204;

            this.aaondischdamper[0] = 0.4008;
            this.aaondischdamper[1] = 0.087;
            this.aaondischdamper[2] = 0.0249;
            this.aaondischdamper[3] = 1.316;
            this.aaondischdamper[4] = -0.8304;

            this.aaonvfd0[0] = -0.005;
            this.aaonvfd0[1] = 0.0435;
            this.aaonvfd0[2] = -0.0635;
            this.aaonvfd0[3] = 1.0761;
            this.aaonvfd0[4] = 0;

            this.aaonvfd1[0] = 0.0592;
            this.aaonvfd1[1] = -0.536;
            this.aaonvfd1[2] = 2.6476;
            this.aaonvfd1[3] = -2.6486;
            this.aaonvfd1[4] = 1.5297;

            this.aaonvfd2[0] = 0.1317;
            this.aaonvfd2[1] = -0.083;
            this.aaonvfd2[2] = 0.9846;
            this.aaonvfd2[3] = -0.305;
            this.aaonvfd2[4] = 0.3205;

            this.aaonvaneaxialcp0[0] = -0.0017;
            this.aaonvaneaxialcp0[1] = 0.0111;
            this.aaonvaneaxialcp0[2] = 0.0198;
            this.aaonvaneaxialcp0[3] = 0.913;
            this.aaonvaneaxialcp0[4] = 0.0583;

            this.aaonvaneaxialcp1[0] = 0.0667;
            this.aaonvaneaxialcp1[1] = -0.6144;
            this.aaonvaneaxialcp1[2] = 2.8001;
            this.aaonvaneaxialcp1[3] = -2.8244;
            this.aaonvaneaxialcp1[4] = 1.5734;

            this.aaonvaneaxialcp2[0] = 0.1175;
            this.aaonvaneaxialcp2[1] = -0.0348;
            this.aaonvaneaxialcp2[2] = 0.8743;
            this.aaonvaneaxialcp2[3] = -0.3215;
            this.aaonvaneaxialcp2[4] = 0.3642;

            this.aaonplugfanvw0[0] = 0.3667;
            this.aaonplugfanvw0[1] = 0.0728;
            this.aaonplugfanvw0[2] = -0.4647;
            this.aaonplugfanvw0[3] = 0.8217;
            this.aaonplugfanvw0[4] = 0.204;

            this.aaonplugfanvw1[0] = 0.4033;
            this.aaonplugfanvw1[1] = -0.149;
            this.aaonplugfanvw1[2] = 0.2788;
            this.aaonplugfanvw1[3] = 0.1457;
            this.aaonplugfanvw1[4] = 0.3205;

            this.aaonplugfanvw2[0] = 0.4233;
            this.aaonplugfanvw2[1] = -0.1383;
            this.aaonplugfanvw2[2] = 0.0953;
            this.aaonplugfanvw2[3] = 0.8256;
            this.aaonplugfanvw2[4] = -0.204;

            this.quanoto2plugfanvw0[0] = 0.2479;
            this.quanoto2plugfanvw0[1] = -0.8118;
            this.quanoto2plugfanvw0[2] = 2.5389;
            this.quanoto2plugfanvw0[3] = -1.7891;
            this.quanoto2plugfanvw0[4] = 0.8086;

            this.quanoto2plugfanvw1[0] = 0.2692;
            this.quanoto2plugfanvw1[1] = -1.0233;
            this.quanoto2plugfanvw1[2] = 3.5638;
            this.quanoto2plugfanvw1[3] = -3.0559;
            this.quanoto2plugfanvw1[4] = 1.2413;

            this.quanoto2plugfanvw2[0] = 0.2797;
            this.quanoto2plugfanvw2[1] = -1.0935;
            this.quanoto2plugfanvw2[2] = 4.0769;
            this.quanoto2plugfanvw2[3] = -3.5821;
            this.quanoto2plugfanvw2[4] = 1.3156;
        }
        /// <summary>
        /// Copies element by element, so fancoefficients stays its own array rather than becoming
        /// one of the table arrays.
        /// </summary>
        private void setcoefficients(double[] input)
        {
            for (int j = 0; j < 5; j++)
            {
                this.fancoefficients[j] = input[j];
            }
        }
        /// <summary>
        /// Chooses coefficients from fullfancurve. Several codes share a table: 0, 4, 8 and 11 use
        /// ivd; 2, 6, 9 and 13 use vfd; and 3, 7, 10 and 14 use apdxg. So the EPDefault and
        /// Appendix G controls give the same curve whatever the fan type. Codes 17, 20, 24 and 27
        /// blend aaonvfd0 to aaonvfd2. A code above 27 matches no branch and leaves fancoefficients
        /// as they were.
        /// </summary>
        private void setcoeff()
        {
            if (this.fandatavav.tf.fullfancurve < 0)
            {
                // A negative code matches none of the branches below, so the -999 set stays in
                // place.
                setcoefficients(this.blank);
            }
            if (this.fandatavav.tf.fullfancurve == 0 || this.fandatavav.tf.fullfancurve == 4 || this.fandatavav.tf.fullfancurve == 8 || this.fandatavav.tf.fullfancurve == 11)
            {
                setcoefficients(this.ivd);
            }
            else if (this.fandatavav.tf.fullfancurve == 1 || this.fandatavav.tf.fullfancurve == 5 || this.fandatavav.tf.fullfancurve == 12)
            {
                setcoefficients(this.dd);
            }
            else if (this.fandatavav.tf.fullfancurve == 2 || this.fandatavav.tf.fullfancurve == 6 || this.fandatavav.tf.fullfancurve == 9 || this.fandatavav.tf.fullfancurve == 13)
            {
                setcoefficients(this.vfd);
            }
            else if (this.fandatavav.tf.fullfancurve == 3 || this.fandatavav.tf.fullfancurve == 7 || this.fandatavav.tf.fullfancurve == 10 || this.fandatavav.tf.fullfancurve == 14)
            {
                setcoefficients(this.apdxg);
            }
            else if (this.fandatavav.tf.fullfancurve == 15)
            {
                // Codes 15, 23 and 25 all use this blend, so with minstaticpress exactly 1 they
                // get aaoninletvane1's values.
                setcoefficients(this.interpfunction(this.aaoninletvane0, this.aaoninletvane1, this.aaoninletvane2));
            }
            else if (this.fandatavav.tf.fullfancurve == 16)
            {
                setcoefficients(this.aaondischdamper);
            }
            else if (this.fandatavav.tf.fullfancurve == 17)
            {
                setcoefficients(this.interpfunction(this.aaonvfd0, this.aaonvfd1, this.aaonvfd2));
            }
            else if (this.fandatavav.tf.fullfancurve == 18)
            {
                setcoefficients(this.interpfunction(this.aaonvaneaxialcp0, this.aaonvaneaxialcp1, this.aaonvaneaxialcp2));
            }
            else if (this.fandatavav.tf.fullfancurve == 19)
            {
                setcoefficients(this.aaondischdamper);
            }
            else if (this.fandatavav.tf.fullfancurve == 20)
            {
                setcoefficients(this.interpfunction(this.aaonvfd0, this.aaonvfd1, this.aaonvfd2));
            }
            else if (this.fandatavav.tf.fullfancurve == 21)
            {
                setcoefficients(this.interpfunction(this.aaonplugfanvw0, this.aaonplugfanvw1, this.aaonplugfanvw2));
            }
            else if (this.fandatavav.tf.fullfancurve == 22)
            {
                setcoefficients(this.interpfunction(this.quanoto2plugfanvw0, this.quanoto2plugfanvw1, this.quanoto2plugfanvw2));
            }
            else if (this.fandatavav.tf.fullfancurve == 23)
            {
                setcoefficients(this.interpfunction(this.aaoninletvane0, this.aaoninletvane1, this.aaoninletvane2));
            }
            else if (this.fandatavav.tf.fullfancurve == 24)
            {
                setcoefficients(this.interpfunction(this.aaonvfd0, this.aaonvfd1, this.aaonvfd2));
            }
            else if (this.fandatavav.tf.fullfancurve == 25)
            {
                setcoefficients(this.interpfunction(this.aaoninletvane0, this.aaoninletvane1, this.aaoninletvane2));
            }
            else if (this.fandatavav.tf.fullfancurve == 26)
            {
                setcoefficients(this.aaondischdamper);
            }
            else if (this.fandatavav.tf.fullfancurve == 27)
            {
                setcoefficients(this.interpfunction(this.aaonvfd0, this.aaonvfd1, this.aaonvfd2));
            }

        }


		/// <summary>
		/// Writes the position and control code back into the record. It must run before finaltest,
		/// which compares the code that checkradio writes here.
		/// </summary>
		private void InterfacetoData()
		{
            // Index 0 stores 1 and index 1 stores 2, the inverse of DatatoInterface. The two tests
            // cover every index between them.
            if (this.comboBox1.SelectedIndex < 0)
            {
                this.fandatavav.fanposition = 0;
            }
            if (this.comboBox1.SelectedIndex >= 0)
            {
                this.fandatavav.fanposition = this.comboBox1.SelectedIndex + 1;
            }
            this.checkradio();
		}

		/// <summary>
		/// Item order matters: DatatoInterface and InterfacetoData tie fanposition 1 to the first
		/// item and 2 to the second.
		/// </summary>
		private void setupcombo()
		{
			this.comboBox1.Items.Add("Blow Through");
			this.comboBox1.Items.Add("Draw Through");
		}



        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when disposing is true; the finalizer path goes
			// straight to the base class.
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbapdxG = new System.Windows.Forms.RadioButton();
            this.rbEPvfd = new System.Windows.Forms.RadioButton();
            this.rbEPdamper = new System.Windows.Forms.RadioButton();
            this.rbEPGuideVane = new System.Windows.Forms.RadioButton();
            this.rbVFD = new System.Windows.Forms.RadioButton();
            this.rbDamper = new System.Windows.Forms.RadioButton();
            this.rbGuideVane = new System.Windows.Forms.RadioButton();
            this.rbVaricone = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbForwardCurved = new System.Windows.Forms.RadioButton();
            this.rbPlugFan = new System.Windows.Forms.RadioButton();
            this.rbAxialFan = new System.Windows.Forms.RadioButton();
            this.rbAirfoilFan = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbapdxG);
            this.groupBox2.Controls.Add(this.rbEPvfd);
            this.groupBox2.Controls.Add(this.rbEPdamper);
            this.groupBox2.Controls.Add(this.rbEPGuideVane);
            this.groupBox2.Controls.Add(this.rbVFD);
            this.groupBox2.Controls.Add(this.rbDamper);
            this.groupBox2.Controls.Add(this.rbGuideVane);
            this.groupBox2.Controls.Add(this.rbVaricone);
            this.groupBox2.Location = new System.Drawing.Point(173, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(334, 145);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Fan Control";
            // 
            // rbapdxG
            // 
            this.rbapdxG.AutoSize = true;
            this.rbapdxG.Location = new System.Drawing.Point(177, 113);
            this.rbapdxG.Name = "rbapdxG";
            this.rbapdxG.Size = new System.Drawing.Size(104, 17);
            this.rbapdxG.TabIndex = 7;
            this.rbapdxG.TabStop = true;
            this.rbapdxG.Text = "90.1 Appendix G";
            this.rbapdxG.UseVisualStyleBackColor = true;
            // 
            // rbEPvfd
            // 
            this.rbEPvfd.AutoSize = true;
            this.rbEPvfd.Location = new System.Drawing.Point(177, 83);
            this.rbEPvfd.Name = "rbEPvfd";
            this.rbEPvfd.Size = new System.Drawing.Size(97, 17);
            this.rbEPvfd.TabIndex = 6;
            this.rbEPvfd.TabStop = true;
            this.rbEPvfd.Text = "EPDefault VFD";
            this.rbEPvfd.UseVisualStyleBackColor = true;
            // 
            // rbEPdamper
            // 
            this.rbEPdamper.AutoSize = true;
            this.rbEPdamper.Location = new System.Drawing.Point(177, 53);
            this.rbEPdamper.Name = "rbEPdamper";
            this.rbEPdamper.Size = new System.Drawing.Size(113, 17);
            this.rbEPdamper.TabIndex = 5;
            this.rbEPdamper.TabStop = true;
            this.rbEPdamper.Text = "EPDefault Damper";
            this.rbEPdamper.UseVisualStyleBackColor = true;
            // 
            // rbEPGuideVane
            // 
            this.rbEPGuideVane.AutoSize = true;
            this.rbEPGuideVane.Location = new System.Drawing.Point(177, 23);
            this.rbEPGuideVane.Name = "rbEPGuideVane";
            this.rbEPGuideVane.Size = new System.Drawing.Size(132, 17);
            this.rbEPGuideVane.TabIndex = 4;
            this.rbEPGuideVane.TabStop = true;
            this.rbEPGuideVane.Text = "EPDefault Guide Vane";
            this.rbEPGuideVane.UseVisualStyleBackColor = true;
            // 
            // rbVFD
            // 
            this.rbVFD.AutoSize = true;
            this.rbVFD.Location = new System.Drawing.Point(15, 113);
            this.rbVFD.Name = "rbVFD";
            this.rbVFD.Size = new System.Drawing.Size(144, 17);
            this.rbVFD.TabIndex = 3;
            this.rbVFD.TabStop = true;
            this.rbVFD.Text = "Variable Frequency Drive";
            this.rbVFD.UseVisualStyleBackColor = true;
            this.rbVFD.CheckedChanged += new System.EventHandler(this.rbVFD_CheckedChanged);
            // 
            // rbDamper
            // 
            this.rbDamper.AutoSize = true;
            this.rbDamper.Location = new System.Drawing.Point(15, 83);
            this.rbDamper.Name = "rbDamper";
            this.rbDamper.Size = new System.Drawing.Size(62, 17);
            this.rbDamper.TabIndex = 2;
            this.rbDamper.TabStop = true;
            this.rbDamper.Text = "Damper";
            this.rbDamper.UseVisualStyleBackColor = true;
            this.rbDamper.CheckedChanged += new System.EventHandler(this.rbDamper_CheckedChanged);
            // 
            // rbGuideVane
            // 
            this.rbGuideVane.AutoSize = true;
            this.rbGuideVane.Location = new System.Drawing.Point(15, 53);
            this.rbGuideVane.Name = "rbGuideVane";
            this.rbGuideVane.Size = new System.Drawing.Size(81, 17);
            this.rbGuideVane.TabIndex = 1;
            this.rbGuideVane.TabStop = true;
            this.rbGuideVane.Text = "Guide Vane";
            this.rbGuideVane.UseVisualStyleBackColor = true;
            this.rbGuideVane.CheckedChanged += new System.EventHandler(this.rbGuideVane_CheckedChanged);
            // 
            // rbVaricone
            // 
            this.rbVaricone.AutoSize = true;
            this.rbVaricone.Location = new System.Drawing.Point(15, 23);
            this.rbVaricone.Name = "rbVaricone";
            this.rbVaricone.Size = new System.Drawing.Size(115, 17);
            this.rbVaricone.TabIndex = 0;
            this.rbVaricone.TabStop = true;
            this.rbVaricone.Text = "Variable Fan Width";
            this.rbVaricone.UseVisualStyleBackColor = true;
            this.rbVaricone.CheckedChanged += new System.EventHandler(this.rbVaricone_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbForwardCurved);
            this.groupBox1.Controls.Add(this.rbPlugFan);
            this.groupBox1.Controls.Add(this.rbAxialFan);
            this.groupBox1.Controls.Add(this.rbAirfoilFan);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(155, 145);
            this.groupBox1.TabIndex = 101;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Available Fan Options";
            // 
            // rbForwardCurved
            // 
            this.rbForwardCurved.AutoSize = true;
            this.rbForwardCurved.Location = new System.Drawing.Point(20, 113);
            this.rbForwardCurved.Name = "rbForwardCurved";
            this.rbForwardCurved.Size = new System.Drawing.Size(100, 17);
            this.rbForwardCurved.TabIndex = 3;
            this.rbForwardCurved.TabStop = true;
            this.rbForwardCurved.Text = "Forward Curved";
            this.rbForwardCurved.UseVisualStyleBackColor = true;
            this.rbForwardCurved.CheckedChanged += new System.EventHandler(this.rbForwardCurved_CheckedChanged);
            // 
            // rbPlugFan
            // 
            this.rbPlugFan.AutoSize = true;
            this.rbPlugFan.Location = new System.Drawing.Point(20, 83);
            this.rbPlugFan.Name = "rbPlugFan";
            this.rbPlugFan.Size = new System.Drawing.Size(67, 17);
            this.rbPlugFan.TabIndex = 2;
            this.rbPlugFan.TabStop = true;
            this.rbPlugFan.Text = "Plug Fan";
            this.rbPlugFan.UseVisualStyleBackColor = true;
            this.rbPlugFan.CheckedChanged += new System.EventHandler(this.rbPlugFan_CheckedChanged);
            // 
            // rbAxialFan
            // 
            this.rbAxialFan.AutoSize = true;
            this.rbAxialFan.Location = new System.Drawing.Point(20, 53);
            this.rbAxialFan.Name = "rbAxialFan";
            this.rbAxialFan.Size = new System.Drawing.Size(68, 17);
            this.rbAxialFan.TabIndex = 1;
            this.rbAxialFan.TabStop = true;
            this.rbAxialFan.Text = "Axial Fan";
            this.rbAxialFan.UseVisualStyleBackColor = true;
            this.rbAxialFan.CheckedChanged += new System.EventHandler(this.rbAxialFan_CheckedChanged);
            // 
            // rbAirfoilFan
            // 
            this.rbAirfoilFan.AutoSize = true;
            this.rbAirfoilFan.Location = new System.Drawing.Point(20, 23);
            this.rbAirfoilFan.Name = "rbAirfoilFan";
            this.rbAirfoilFan.Size = new System.Drawing.Size(71, 17);
            this.rbAirfoilFan.TabIndex = 0;
            this.rbAirfoilFan.TabStop = true;
            this.rbAirfoilFan.Text = "Airfoil Fan";
            this.rbAirfoilFan.UseVisualStyleBackColor = true;
            this.rbAirfoilFan.CheckedChanged += new System.EventHandler(this.rbAirfoilFan_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(251, 163);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(93, 21);
            this.comboBox1.TabIndex = 110;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 166);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 109;
            this.label2.Text = "Fan Position";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(136, 190);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 46);
            this.button1.TabIndex = 318;
            this.button1.Text = "<- Back";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(271, 190);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(116, 46);
            this.button4.TabIndex = 317;
            this.button4.Text = "Next ->";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // Form111
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 245);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form111";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Simple Fan";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        


        /// <summary>
        /// These handlers run on both the check and the uncheck, so switching buttons calls
        /// fanlogic twice. fanlogic works only from the current checked state, so repeated calls
        /// settle on the same result. The EPDefault and Appendix G buttons have no handler
        /// attached, so checking them runs nothing here.
        /// </summary>
        private void rbAirfoilFan_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbAxialFan_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbPlugFan_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbForwardCurved_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbVaricone_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbGuideVane_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbDamper_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbVFD_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        private void rbConstantVolume_CheckedChanged(object sender, System.EventArgs e)
        {
            fanlogic();
        }

        /// <summary>
        /// Enables all four fan-type buttons; every fan branch of fanlogic calls it.
        /// </summary>
        private void enablefans()
        {
            this.rbAxialFan.Enabled = true;
            this.rbAirfoilFan.Enabled = true;
            this.rbForwardCurved.Enabled = true;
            this.rbPlugFan.Enabled = true;
        }

        /// <summary>
        /// Enables only the controls that have a curve for the checked fan type. A plug fan has no
        /// damper entry in checkradio, so both damper buttons are disabled for it. When the checked
        /// control does not fit the new fan type, the check moves to the VFD button.
        /// </summary>
        private void fanlogic()
        {
            if (this.rbAirfoilFan.Checked)
            {
                enablefans();
                this.rbVaricone.Enabled = false;
                this.rbGuideVane.Enabled = true;
                this.rbDamper.Enabled = true;
                this.rbVFD.Enabled = true;
                this.rbapdxG.Enabled = true;
                this.rbEPdamper.Enabled = true;
                this.rbEPGuideVane.Enabled = true;
                this.rbEPvfd.Enabled = true;

                // Variable Fan Width (Varicone) is offered only for plug fans.
                if (this.rbVaricone.Checked)
                {
                    // Checking rbVFD raises CheckedChanged and re-enters fanlogic. By then
                    // Varicone is unchecked, so the nested call checks nothing further and the
                    // recursion stops.
                    this.rbVFD.Checked = true;
                }
            }
            if (this.rbAxialFan.Checked)
            {
                enablefans();
                this.rbVaricone.Enabled = false;
                this.rbGuideVane.Enabled = true;
                this.rbDamper.Enabled = true;
                this.rbVFD.Enabled = true;
                this.rbapdxG.Enabled = true;
                this.rbEPdamper.Enabled = true;
                this.rbEPGuideVane.Enabled = true;
                this.rbEPvfd.Enabled = true;
                if (this.rbVaricone.Checked)
                {
                    this.rbVFD.Checked = true;
                }
            }
            if (this.rbPlugFan.Checked)
            {
                enablefans();
                this.rbVaricone.Enabled = true;
                this.rbGuideVane.Enabled = true;
                this.rbDamper.Enabled = false;
                this.rbVFD.Enabled = true;
                this.rbapdxG.Enabled = true;
                this.rbEPdamper.Enabled = false;
                this.rbEPGuideVane.Enabled = true;
                this.rbEPvfd.Enabled = true;

                // Both damper buttons are disabled for plug fans.
                if (this.rbDamper.Checked || this.rbEPdamper.Checked)
                {
                    // Example: switching to Plug Fan while EPDefault Damper is checked moves the
                    // check to Variable Frequency Drive, which checkradio then encodes as 24.
                    this.rbVFD.Checked = true;
                }
            }
            if (this.rbForwardCurved.Checked)
            {
                enablefans();
                this.rbVaricone.Enabled = false;
                this.rbGuideVane.Enabled = true;
                this.rbDamper.Enabled = true;
                this.rbVFD.Enabled = true;
                this.rbapdxG.Enabled = true;
                this.rbEPdamper.Enabled = true;
                this.rbEPGuideVane.Enabled = true;
                this.rbEPvfd.Enabled = true;

                if (this.rbVaricone.Checked)
                {
                    this.rbVFD.Checked = true;
                }
            }
        }

        /// <summary>
        /// Replaces the record's coefficients only when the code differs from the loaded one, so an
        /// unchanged selection keeps the coefficients the caller supplied. Example: loaded 2, the
        /// user picks Airfoil Fan with Variable Frequency Drive, and checkradio writes 17. setcoeff
        /// then blends aaonvfd0 to aaonvfd2 by minstaticpress, and the result is copied into
        /// tf.fancoeffs.
        /// </summary>
        private void finaltest()
        {
            if (this.startingfullfancontrol != this.fandatavav.tf.fullfancurve)
            {
                this.setcoeff();
                // Copies into the record's existing coefficient array element by element instead
                // of replacing the array.
                for (int i = 0; i < 5; i++)
                {
                    this.fandatavav.tf.fancoeffs[i] = this.fancoefficients[i];
                }
            }
        }

        /// <summary>
        /// Next: save the position and code, update the coefficients if the code changed, then
        /// close with forward true.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            this.forward = true;
            this.InterfacetoData();
            this.finaltest();
            this.Close();
        }

        /// <summary>
        /// Back runs the same save steps as Next, so the edits are kept either way; only forward
        /// differs.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.forward = false;
            this.InterfacetoData();
            this.finaltest();
            this.Close();
        }
        
    }

}
