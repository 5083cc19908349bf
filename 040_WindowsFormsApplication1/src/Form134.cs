/*
 * Lets the user edit cooling-coil settings for up to ten subsystems, one subsystem at a time, and
 * keeps the edits in an array of coil records that the caller supplies through SetData and reads
 * back through GetData. SetData loads thermostat schedules from ThermostatSchedules.idf, fills the
 * combo boxes and selects the first subsystem, and that selection's handler shows its record. Each
 * later change of subsystem first writes the controls into the record at oldsystem and then loads
 * the newly chosen record. Records hold SI values, which are converted for display and converted
 * back when the form is in IP mode. Back and Next save the current subsystem, set forward and
 * close the form, and picking a schedule rewrites the schedule file.
 */
using EnergyPlusLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace WindowsFormsApplication1
{
    public class Form134 : Form
    {
        /// <summary>
        /// Set to true by Next and to false by Back just before the form closes, so after the
        /// dialog returns it tells which button closed it.
        /// </summary>
        public bool forward;
        /// <summary>
        /// Fixed at ten slots, so SetData throws IndexOutOfRangeException if more than ten
        /// subsystems are passed in.
        /// </summary>
        private string[] systemnames = new string[10];
        private ccpedata[] data = new ccpedata[10];
        private hcpedata[] datah = new hcpedata[10];
        private doubledecision dd = new doubledecision();
        /// <summary>
        /// Holds the schedules and type limits read from ThermostatSchedules.idf, and button3_Click
        /// replaces them with the lists returned by the schedule dialog.
        /// </summary>
        private ReadInCompactSchedulesClass thercsc2 = new ReadInCompactSchedulesClass();
        /// <summary>
        /// Chooses which item list setupcombo puts in comboBox1; SetData always sets it to 1,
        /// giving three reset types.
        /// </summary>
        private int type;
        private int nsubsystems;
        private bool si;
        private bool autosize;
        /// <summary>
        /// Index of the subsystem whose values the controls currently show; InterfacetoData writes
        /// into this slot, so it must only be updated after the save has run.
        /// </summary>
        private int oldsystem;
        /// <summary>
        /// True only while SetData runs, so that the first subsystem selection loads data into the
        /// still-empty controls instead of saving their blank values over record 0.
        /// </summary>
        private bool firsttimethrough;
        private IContainer components;
        private Label label6;
        private ComboBox comboBox4;
        private TextBox textBox5;
        private Label label8;
        private Button button1;
        private Button button4;
        private ComboBox comboBox1;
        private Label label4;
        private GroupBox groupBox2;
        private Label label3;
        private Button button3;
        private TextBox textBox2;
        private TextBox textBox4;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private ComboBox comboBox5;
        private Label label2;
        private Label label9;
        private TextBox textBox6;
        private Label label10;
        private Button button2;
        private ErrorProvider errorProvider1;

        public Form134()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Order matters: labels and comboBox1/comboBox4 items must exist before setupcombo5
        /// selects index 0, because that selection runs DatatoInterface, which sets SelectedIndex
        /// on those combo boxes.
        /// </summary>
        public void SetData(int innsubsystems, string[] subsystemnames, ccpedata[] coildata, bool insi, bool inautosize)
        {
            this.forward = true;
            this.firsttimethrough = true;
            equatewshpclasses equatewshpclasses = new equatewshpclasses();
            this.nsubsystems = innsubsystems;
            for (int index = 0; index < this.nsubsystems; ++index)
            {
                this.systemnames[index] = subsystemnames[index];
                this.data[index] = equatewshpclasses.equateccpedata(coildata[index]);
            }
            this.si = insi;
            this.autosize = inautosize;
            this.thercsc2.readinschedules("ThermostatSchedules.idf");
            this.setuplabel();
            this.type = 1;
            this.setupcombo();
            this.setupcombo3();
            if (this.nsubsystems > 0)
                this.setupcombo5();
            this.firsttimethrough = false;
        }

        /// <summary>
        /// Returns the form's own array; only the first nsubsystems entries were filled by SetData.
        /// </summary>
        public ccpedata[] GetData()
        {
            return this.data;
        }

        private void setupcombo5()
        {
            for (int index = 0; index < this.nsubsystems; ++index)
                this.comboBox5.Items.Add((object)this.systemnames[index]);
            // Setting the index raises comboBox5_SelectedIndexChanged, which shows subsystem 0 and
            // sets oldsystem to 0.
            this.comboBox5.SelectedIndex = 0;
        }

        private void setuplabel()
        {
            if (this.si)
            {
                this.label3.Text = "°C";
                this.label6.Text = "W";
                this.label10.Text = "m3/s";
            }
            else
            {
                this.label3.Text = "°F";
                this.label6.Text = "Btu/h";
                this.label10.Text = "cfm";
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Form135 form135 = new Form135();
            form135.SetData(this.data[this.comboBox5.SelectedIndex].coil);
            form135.ShowDialog();
        }

        private void DatatoInterface()
        {
            if (this.data[this.comboBox5.SelectedIndex].setpointtype)
                this.radioButton1.Checked = true;
            else
                this.radioButton2.Checked = true;
            // coilcontrol is stored one higher than the combo index, with 0 meaning nothing
            // chosen; for example coilcontrol 2 selects index 1, "Warmest", and 0 gives -1, which
            // leaves the box blank.
            this.comboBox1.SelectedIndex = this.data[this.comboBox5.SelectedIndex].coilcontrol != 0 ? this.data[this.comboBox5.SelectedIndex].coilcontrol - 1 : -1;
            if (this.autosize)
            {
                this.textBox5.Text = "autosize";
                // Setting comboBox4 raises comboBox4_SelectedIndexChanged, which disables textBox5
                // for index 2 or refills it from the record for index 1.
                this.comboBox4.SelectedIndex = 2;
            }
            else
            {
                // In IP mode, when dd.intoutput gives a nonzero value the value is shown as is
                // through dd.stringoutput, and otherwise it is converted from watts to Btu/h, so
                // 1000 W shows as 3412.
                if (!this.si)
                    this.textBox5.Text = this.dd.intoutput(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap) != 0 ? this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap) : this.displayinip(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap, 1).ToString();
                else
                    this.textBox5.Text = this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap);
                this.comboBox4.SelectedIndex = !(this.textBox5.Text == "autosize") ? 1 : 2;
            }
            if (this.si)
                this.textBox6.Text = this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coil.designsourcesideflowrate);
            else
                this.textBox6.Text = this.dd.intoutput(this.data[this.comboBox5.SelectedIndex].coil.designsourcesideflowrate) != 0 ? this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coil.designsourcesideflowrate) : this.displayinip(this.data[this.comboBox5.SelectedIndex].coil.designsourcesideflowrate, 2).ToString();
        }

        /// <summary>
        /// Copies the controls into data[oldsystem] and converts IP entries back to SI by the same
        /// dd.intoutput test used for display; it must run before oldsystem moves to a new
        /// subsystem.
        /// </summary>
        private void InterfacetoData()
        {
            if (this.radioButton2.Checked)
            {
                this.data[this.oldsystem].setpointtype = false;
                double setpoint = this.dd.doubleoutput(this.textBox4.Text);
                if (this.dd.intoutput(setpoint) == 0)
                {
                    if (!this.si)
                        this.data[this.oldsystem].coilsetpoint = this.convertsi(setpoint, 0);
                    else
                        this.data[this.oldsystem].coilsetpoint = setpoint;
                }
                else
                    this.data[this.oldsystem].coilsetpoint = setpoint;
            }
            else if (this.radioButton1.Checked)
            {
                this.data[this.oldsystem].setpointtype = true;
                this.data[this.oldsystem].coilsetpointschedule = this.textBox2.Text;
            }
            this.data[this.oldsystem].coilcontrol = this.comboBox1.SelectedIndex >= 0 ? this.comboBox1.SelectedIndex + 1 : 0;
            if (this.comboBox4.SelectedIndex == 2 || this.textBox5.Text == "autosize")
                this.data[this.oldsystem].coil.nomcoilcap = -1000.0;
            if (this.comboBox4.SelectedIndex == 1 && this.textBox5.Text != "autosize")
            {
                double capacity = this.dd.doubleoutput(this.textBox5.Text);
                if (this.dd.intoutput(capacity) == 0)
                {
                    if (!this.si)
                        this.data[this.oldsystem].coil.nomcoilcap = this.convertsi(capacity, 1);
                    else
                        this.data[this.oldsystem].coil.nomcoilcap = capacity;
                }
                else
                    this.data[this.oldsystem].coil.nomcoilcap = capacity;
            }
            double flowrate = this.dd.doubleoutput(this.textBox6.Text);
            if (this.dd.intoutput(flowrate) == 0)
            {
                if (!this.si)
                    this.data[this.oldsystem].coil.designsourcesideflowrate = this.convertsi(flowrate, 2);
                else
                    this.data[this.oldsystem].coil.designsourcesideflowrate = flowrate;
            }
            else
                this.data[this.oldsystem].coil.designsourcesideflowrate = flowrate;
        }

        /// <summary>
        /// Saves the previous subsystem, loads the new one, and only then updates oldsystem; while
        /// DatatoInterface runs, SelectedIndex differs from oldsystem, and checkradio relies on
        /// that so it does not copy text from the old subsystem into the new record.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.firsttimethrough)
                this.InterfacetoData();
            this.DatatoInterface();
            this.oldsystem = this.comboBox5.SelectedIndex;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.checkradio();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.checkradio();
        }

        /// <summary>
        /// Converts an SI value for display: type 0 turns °C into °F rounded to one decimal (10
        /// becomes 50.0), type 1 turns W into Btu/h, and type 2 turns m3/s into cfm (1 becomes
        /// 2118.6438).
        /// </summary>
        private double displayinip(double input, int type)
        {
            double[] factors = new double[3]
            {
        1.8,
        3.412,
        2118.6438
            };
            return type != 0 ? input * factors[type] : Math.Round(input * factors[type] + 32.0, 1);
        }

        /// <summary>
        /// Reverses displayinip without rounding: type 0 gives (F − 32) × 5/9, so 50 becomes 10;
        /// type 1 gives Btu/h × 0.293 = W; type 2 gives cfm × 0.000472 = m3/s.
        /// </summary>
        private double convertsi(double input, int type)
        {
            double[] factors = new double[3]
            {
        0.5555555555555556,
        0.29308323563892147,
        0.0004720000596608076
            };
            return type != 0 ? input * factors[type] : factors[type] * (input - 32.0);
        }

        /// <summary>
        /// Runs on the CheckedChanged event of both radio buttons and writes setpointtype into the
        /// selected record straight away, so toggling the buttons changes the data before any save.
        /// </summary>
        private void checkradio()
        {
            if (this.radioButton1.Checked)
            {
                // Before textBox4 is cleared, a typed constant setpoint is saved, but only when
                // the radio is toggled on the same subsystem and not during SetData.
                if (!this.firsttimethrough && this.comboBox5.SelectedIndex == this.oldsystem && this.textBox4.Text != "")
                {
                    double setpoint = this.dd.doubleoutput(this.textBox4.Text);
                    if (this.dd.intoutput(setpoint) == 0)
                    {
                        if (!this.si)
                            this.data[this.comboBox5.SelectedIndex].coilsetpoint = this.convertsi(setpoint, 0);
                        else
                            this.data[this.comboBox5.SelectedIndex].coilsetpoint = setpoint;
                    }
                    else
                        this.data[this.comboBox5.SelectedIndex].coilsetpoint = setpoint;
                }
                this.textBox2.Enabled = true;
                this.textBox2.Text = this.data[this.comboBox5.SelectedIndex].coilsetpointschedule;
                this.button3.Enabled = true;
                this.textBox4.Text = "";
                this.textBox4.Enabled = false;
                this.label3.Enabled = false;
                this.data[this.comboBox5.SelectedIndex].setpointtype = true;
            }
            else
            {
                // A CheckedChanged event comes from the button that is being unchecked as well,
                // and in that case neither button may be checked, so nothing is done.
                if (!this.radioButton2.Checked)
                    return;
                this.textBox4.Enabled = true;
                this.label3.Enabled = true;
                if (!this.si)
                    this.textBox4.Text = this.dd.intoutput(this.data[this.comboBox5.SelectedIndex].coilsetpoint) != 0 ? this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coilsetpoint) : this.displayinip(this.data[this.comboBox5.SelectedIndex].coilsetpoint, 0).ToString();
                else
                    this.textBox4.Text = this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coilsetpoint);
                // The schedule name is kept only when toggling on the same subsystem, for the same
                // reason as the constant-setpoint save above.
                if (this.comboBox5.SelectedIndex == this.oldsystem && this.textBox2.Text != "")
                    this.data[this.comboBox5.SelectedIndex].coilsetpointschedule = this.textBox2.Text;
                this.textBox2.Text = "";
                this.textBox2.Enabled = false;
                this.button3.Enabled = false;
                this.data[this.comboBox5.SelectedIndex].setpointtype = false;
            }
        }

        private void setupcombo()
        {
            if (this.type == 1)
            {
                this.comboBox1.Items.Add((object)"Fixed Setpoint");
                this.comboBox1.Items.Add((object)"Warmest");
                this.comboBox1.Items.Add((object)"Outdoor Air Reset");
            }
            else
            {
                // Type 2 would offer only two reset types, so the stored coilcontrol numbers would
                // map to different items than they do for type 1.
                if (this.type != 2)
                    return;
                this.comboBox1.Items.Add((object)"Fixed Setpoint");
                this.comboBox1.Items.Add((object)"Outdoor Air Reset");
            }
        }

        private void setupcombo3()
        {
            // Index 0 is a prompt, index 1 means a typed capacity and index 2 means autosize;
            // InterfacetoData and DatatoInterface use these indexes.
            this.comboBox4.Items.Add((object)"-Select Input");
            this.comboBox4.Items.Add((object)"User Defined");
            this.comboBox4.Items.Add((object)"AutoSize");
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string inname;
            if (this.si)
                inname = "Cooling Coil Setpoint in Degrees C";
            else
                inname = "Cooling Coil Setpoint in Degrees F";
            Form19 form15 = new Form19();
            // The 1.8 and 32.0 passed in IP mode match the °C to °F formula in displayinip, and SI
            // mode passes 1.0 and 0.0, which leave values unchanged.
            if (this.si)
                form15.SetData(this.thercsc2.Schedules, this.thercsc2.nschedules, this.thercsc2.typelimits, this.thercsc2.nlimits, this.si, 1.0, 0.0, this.textBox2.Text, 0, inname);
            else
                form15.SetData(this.thercsc2.Schedules, this.thercsc2.nschedules, this.thercsc2.typelimits, this.thercsc2.nlimits, this.si, 1.8, 32.0, this.textBox2.Text, 0, inname);
            form15.ShowDialog();
            // If the dialog was cancelled, the record, the schedule lists and the file all stay as
            // they were.
            if (!form15.OKtoggle)
                return;
            EPcompactschedule schedule = form15.get1schedule();
            this.data[this.comboBox5.SelectedIndex].coilsetpointschedule = schedule.name;
            this.textBox2.Text = this.data[this.comboBox5.SelectedIndex].coilsetpointschedule;
            this.thercsc2.nschedules = form15.getdata3();
            this.thercsc2.Schedules = form15.getdata1();
            this.thercsc2.typelimits = form15.getdata2();
            this.thercsc2.nlimits = form15.getdata4();
            // File.CreateText overwrites the same relative path that SetData reads, writing every
            // type limit and then every schedule, with a blank line after each.
            using (StreamWriter streamWriter = File.CreateText("ThermostatSchedules.idf"))
            {
                for (int index = 0; index < this.thercsc2.nlimits; ++index)
                {
                    this.thercsc2.typelimits[index].writeout(streamWriter);
                    streamWriter.WriteLine();
                }
                for (int index = 0; index < this.thercsc2.nschedules; ++index)
                {
                    this.thercsc2.Schedules[index].writeout(streamWriter);
                    streamWriter.WriteLine();
                }
            }
        }

        private void FloatValidating4(object sender, CancelEventArgs e)
        {
            ValidateClass validateClass = new ValidateClass();
            string Errormessage;
            // Rejects text that ValidFloatValue3 does not accept for the range −999 to 999;
            // cancelling the event keeps focus on the box and selects its text for retyping.
            if (validateClass.ValidFloatValue3(this.textBox4.Text, -999.0, 999.0, out Errormessage))
                return;
            e.Cancel = true;
            this.textBox4.Select(0, this.textBox4.Text.Length);
            this.errorProvider1.SetError((System.Windows.Forms.Control)this.textBox4, Errormessage);
        }

        private void FloatValidated4(object sender, EventArgs e)
        {
            this.errorProvider1.SetError((System.Windows.Forms.Control)this.textBox4, "");
        }

        private void FloatValidating5(object sender, CancelEventArgs e)
        {
            string Errormessage;
            ValidateClass validateClass = new ValidateClass();
            // The text "autosize" and an empty box pass without a check; anything else must
            // satisfy ValidFloatValue4 against 0.0.
            if (!(this.textBox5.Text != "autosize") || !(this.textBox5.Text != "") || validateClass.ValidFloatValue4(this.textBox5.Text, 0.0, out Errormessage))
                return;
            e.Cancel = true;
            this.textBox5.Select(0, this.textBox5.Text.Length);
            this.errorProvider1.SetError((System.Windows.Forms.Control)this.textBox5, Errormessage);
        }

        private void FloatValidated5(object sender, EventArgs e)
        {
            this.errorProvider1.SetError((System.Windows.Forms.Control)this.textBox5, "");
        }

        private void FloatValidating6(object sender, CancelEventArgs e)
        {
            string Errormessage;
            ValidateClass validateClass = new ValidateClass();
            if (!(this.textBox6.Text != "autosize") || !(this.textBox6.Text != "") || validateClass.ValidFloatValue4(this.textBox6.Text, 0.0, out Errormessage))
                return;
            e.Cancel = true;
            this.textBox6.Select(0, this.textBox6.Text.Length);
            this.errorProvider1.SetError((System.Windows.Forms.Control)this.textBox6, Errormessage);
        }

        private void FloatValidated6(object sender, EventArgs e)
        {
            this.errorProvider1.SetError((System.Windows.Forms.Control)this.textBox6, "");
        }

        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox4.SelectedIndex == 1)
            {
                this.textBox5.Enabled = true;
                // A stored autosize marker of -1000.0 shows as "0" so that a number can be typed;
                // otherwise the value is converted to Btu/h in IP mode when dd.intoutput gives 0.
                this.textBox5.Text = this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap == -1000.0 ? "0" : (!this.si && this.dd.intoutput(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap) == 0 ? this.displayinip(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap, 1).ToString() : this.dd.stringoutput(this.data[this.comboBox5.SelectedIndex].coil.nomcoilcap));
            }
            if (this.comboBox4.SelectedIndex != 2)
                return;
            this.textBox5.Enabled = false;
            this.textBox5.Text = "autosize";
        }

        /// <summary>
        /// Next saves only when a subsystem exists, because with none the combo box has no
        /// selection and oldsystem would not name a filled record.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (this.nsubsystems > 0)
                this.InterfacetoData();
            this.forward = true;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.nsubsystems > 0)
                this.InterfacetoData();
            this.forward = false;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and attaches the event handlers; the combo box items are
        /// added later by SetData, so SetData must be called before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = (IContainer)new Container();
            this.label6 = new Label();
            this.comboBox4 = new ComboBox();
            this.textBox5 = new TextBox();
            this.label8 = new Label();
            this.button1 = new Button();
            this.button4 = new Button();
            this.comboBox1 = new ComboBox();
            this.label4 = new Label();
            this.groupBox2 = new GroupBox();
            this.label3 = new Label();
            this.button3 = new Button();
            this.textBox2 = new TextBox();
            this.textBox4 = new TextBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.comboBox5 = new ComboBox();
            this.label2 = new Label();
            this.label9 = new Label();
            this.textBox6 = new TextBox();
            this.label10 = new Label();
            this.button2 = new Button();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.errorProvider1).BeginInit();
            this.SuspendLayout();
            this.label6.AutoSize = true;
            this.label6.Location = new Point(405, 194);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(21, 17);
            this.label6.TabIndex = 353;
            this.label6.Text = "W";
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new Point(450, 191);
            this.comboBox4.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new Size(123, 24);
            this.comboBox4.TabIndex = 351;
            this.comboBox4.SelectedIndexChanged += new EventHandler(this.comboBox4_SelectedIndexChanged);
            this.textBox5.Location = new Point(198, 191);
            this.textBox5.Margin = new System.Windows.Forms.Padding(4);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Size(199, 22);
            this.textBox5.TabIndex = 349;
            this.textBox5.Validated += new EventHandler(this.FloatValidated5);
            this.textBox5.Validating += new CancelEventHandler(this.FloatValidating5);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(20, 194);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(140, 17);
            this.label8.TabIndex = 347;
            this.label8.Text = "Cooling Coil Capacity";
            this.button1.Location = new Point(309, 291);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(155, 57);
            this.button1.TabIndex = 344;
            this.button1.Text = "<- Back";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button4.Location = new Point(471, 291);
            this.button4.Margin = new System.Windows.Forms.Padding(4);
            this.button4.Name = "button4";
            this.button4.Size = new Size(155, 57);
            this.button4.TabIndex = 343;
            this.button4.Text = "Next ->";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(198, 221);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(199, 24);
            this.comboBox1.TabIndex = 342;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(18, 225);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(137, 17);
            this.label4.TabIndex = 341;
            this.label4.Text = "Setpoint Reset Type";
            this.groupBox2.Controls.Add((System.Windows.Forms.Control)this.label3);
            this.groupBox2.Controls.Add((System.Windows.Forms.Control)this.button3);
            this.groupBox2.Controls.Add((System.Windows.Forms.Control)this.textBox2);
            this.groupBox2.Controls.Add((System.Windows.Forms.Control)this.textBox4);
            this.groupBox2.Controls.Add((System.Windows.Forms.Control)this.radioButton2);
            this.groupBox2.Controls.Add((System.Windows.Forms.Control)this.radioButton1);
            this.groupBox2.Location = new Point(11, 45);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new Size(620, 110);
            this.groupBox2.TabIndex = 338;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cooling Coil Setpoints";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(460, 66);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(46, 17);
            this.label3.TabIndex = 311;
            this.label3.Text = "label3";
            this.button3.Location = new Point(460, 31);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new Size(128, 25);
            this.button3.TabIndex = 310;
            this.button3.Text = "Select Schedule";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.textBox2.Location = new Point(252, 31);
            this.textBox2.Margin = new System.Windows.Forms.Padding(4);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(199, 22);
            this.textBox2.TabIndex = 309;
            this.textBox4.Location = new Point(252, 63);
            this.textBox4.Margin = new System.Windows.Forms.Padding(4);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(199, 22);
            this.textBox4.TabIndex = 308;
            this.textBox4.Validated += new EventHandler(this.FloatValidated4);
            this.textBox4.Validating += new CancelEventHandler(this.FloatValidating4);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(12, 64);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(219, 21);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Constant Cooling Coil Setpoint";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(12, 32);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(222, 21);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Cooling Coil Setpoint Schedule";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new Point(290, 14);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new Size(121, 24);
            this.comboBox5.TabIndex = 355;
            this.comboBox5.SelectedIndexChanged += new EventHandler(this.comboBox5_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(185, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 17);
            this.label2.TabIndex = 356;
            this.label2.Text = "WSHP System";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(15, 165);
            this.label9.Name = "label9";
            this.label9.Size = new Size(160, 17);
            this.label9.TabIndex = 357;
            this.label9.Text = "Design Water Flow Rate";
            this.textBox6.Location = new Point(198, 162);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(199, 22);
            this.textBox6.TabIndex = 358;
            this.textBox6.Validated += new EventHandler(this.FloatValidated6);
            this.textBox6.Validating += new CancelEventHandler(this.FloatValidating6);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(403, 165);
            this.label10.Name = "label10";
            this.label10.Size = new Size(38, 17);
            this.label10.TabIndex = 359;
            this.label10.Text = "m3/s";
            this.button2.Location = new Point(212, 252);
            this.button2.Name = "button2";
            this.button2.Size = new Size(241, 28);
            this.button2.TabIndex = 360;
            this.button2.Text = "Additional Input Parameters";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.errorProvider1.ContainerControl = (ContainerControl)this;
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(639, 361);
            this.Controls.Add((System.Windows.Forms.Control)this.button2);
            this.Controls.Add((System.Windows.Forms.Control)this.label10);
            this.Controls.Add((System.Windows.Forms.Control)this.textBox6);
            this.Controls.Add((System.Windows.Forms.Control)this.label9);
            this.Controls.Add((System.Windows.Forms.Control)this.label2);
            this.Controls.Add((System.Windows.Forms.Control)this.comboBox5);
            this.Controls.Add((System.Windows.Forms.Control)this.label6);
            this.Controls.Add((System.Windows.Forms.Control)this.comboBox4);
            this.Controls.Add((System.Windows.Forms.Control)this.textBox5);
            this.Controls.Add((System.Windows.Forms.Control)this.label8);
            this.Controls.Add((System.Windows.Forms.Control)this.button1);
            this.Controls.Add((System.Windows.Forms.Control)this.button4);
            this.Controls.Add((System.Windows.Forms.Control)this.comboBox1);
            this.Controls.Add((System.Windows.Forms.Control)this.label4);
            this.Controls.Add((System.Windows.Forms.Control)this.groupBox2);
            this.Name = nameof(Form134);
            this.Text = "Cooling Coil";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.errorProvider1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
