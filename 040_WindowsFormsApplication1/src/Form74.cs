/*
 * Edits a cooling coil's settings in a modal dialog. SetData copies the caller's coil record into
 * a private copy, loads the availability schedules and compressor part-load curve names from IDF
 * files, records fan figures and a cooling setpoint, and then fills the controls through
 * DatatoInterface. Capacity and SHR each pair a text box with a User Defined/AutoSize combo;
 * AutoSize is kept in the record as -1000, and capacity is stored in watts but shown in Btu/h when
 * not SI. Back and Next both copy the controls back through InterfacetoData, set forward and
 * close, and the caller then reads the record with GetData.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Windows.Forms;

    public class Form74 : Form
    {
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        /// <summary>
        /// Set by SetData; when true, DatatoInterface shows both capacity and SHR as autosize
        /// whatever values the record holds.
        /// </summary>
        private bool autosize;
        /// <summary>
        /// Cooling setpoint passed to the Calculate dialog, taken either from the thermostat's
        /// constant setpoint or from the lowest value in its cooling schedule.
        /// </summary>
        private double ccltdb;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        /// <summary>
        /// Private copy of the coil record that the form edits; SetData replaces it with a fresh
        /// object, so the caller's input object is never written to by this form.
        /// </summary>
        private EnergyPlusLibrary.templatecoil data = new EnergyPlusLibrary.templatecoil();
        private ErrorProvider errorProvider1;
        private double fanefficiency;
        private int fanposition;
        private double fanpressure;
        /// <summary>
        /// True only while SetData runs; textBox1_TextChanged does nothing while it is set.
        /// </summary>
        private bool firsttimethrough;
        /// <summary>
        /// Read by the caller after the dialog closes: true after Next, false after Back, and reset
        /// to false by SetData.
        /// </summary>
        public bool forward;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Curve names in the same order as comboBox1's items, so a combo index maps straight to a
        /// name; it is sized for 30 names, and slots past the loaded curves stay null.
        /// </summary>
        private string[] compressors = new string[30];
        private bool si;
        /// <summary>
        /// Availability schedules loaded from Schedules.idf; button2_Click replaces its contents
        /// with the schedule editor's result and writes them back to that file.
        /// </summary>
        private ReadInCompactSchedulesClass thercsc = new ReadInCompactSchedulesClass();
        private TextBox textBox1;
        private TextBox textBox18;
        private TextBox textBox2;
        private TextBox textBox3;

        public Form74()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown. The unit label is set before the controls are
        /// filled, and firsttimethrough brackets DatatoInterface so the control events it triggers
        /// count as loading.
        /// </summary>
        public void SetData(EnergyPlusLibrary.templatecoil input, bool insi, bool inautosize,
                            EnergyPlusLibrary.templatefan infan, EnergyPlusLibrary.EPTemplateThermostat inthermostat)
        {
            this.firsttimethrough = true;
            this.data = new EnergyPlusLibrary.templatecoil();
            this.data.coilcop = input.coilcop;
            this.data.coilschedule = input.coilschedule;
            this.data.compressor = input.compressor;
            this.data.minratio = input.minratio;
            this.data.plfequation1 = input.plfequation1;
            this.data.plfequation2 = input.plfequation2;
            this.data.coilcapacity = input.coilcapacity;
            this.data.ratedshr = input.ratedshr;
            this.si = insi;
            this.setuplabel();

            this.autosize = inautosize;

            this.thercsc.readinschedules("Schedules.idf");
            this.setupcombo();
            this.setupcombo3();

            this.forward = false;

            // Fan efficiency handed to the Calculate dialog is total over motor efficiency, e.g.
            // 0.6 / 0.9 gives about 0.667.
            this.fanefficiency = infan.totaleff / infan.motoreff;
            this.fanposition = infan.fanposition;
            this.fanpressure = infan.fanpress;

            // An empty or missing schedule name means a constant setpoint; otherwise the named
            // schedule's lowest value is used.
            if (inthermostat.coolingsetpoinschedule == null || inthermostat.coolingsetpoinschedule == "")
            {
                this.ccltdb = inthermostat.constantcoolingsetpoint;
            }
            else
            {
                // Starts at 1000 so the first scanned value replaces it; if no schedule in
                // ThermostatSchedules.idf has the given name, ccltdb ends as 1000.
                double lowlimit = 1000;
                var spsgp = new ReadInCompactSchedulesClass();
                spsgp.readinschedules("ThermostatSchedules.idf");
                for (int i = 0; i < spsgp.nschedules; i++)
                {
                    if (inthermostat.coolingsetpoinschedule == spsgp.Schedules[i].name)
                    {
                        // Walks every date range, day set and time/value pair of the matching
                        // schedule, keeping the minimum; e.g. values 26.7, 24 and 29 leave
                        // lowlimit at 24.
                        for (int j = 0; j < spsgp.Schedules[i].ndates; j++)
                        {
                            for (int k = 0; k < spsgp.Schedules[i].datedata[j].ndays; k++)
                            {
                                for (int l = 0; l < spsgp.Schedules[i].datedata[j].dayinfo[k].nlimits; l++)
                                {
                                    double testtemp = spsgp.Schedules[i].datedata[j].dayinfo[k].times[l].value;
                                    if (testtemp < lowlimit)
                                    {
                                        lowlimit = testtemp;
                                    }
                                }
                            }
                        }
                    }
                }
                this.ccltdb = lowlimit;
            }

            this.DatatoInterface();
            this.firsttimethrough = false;
        }

        /// <summary>
        /// This overload does the same as the other one but for a heat pump fan. It never reads a
        /// thermostat, so ccltdb keeps whatever value it already had.
        /// </summary>
        public void SetData(EnergyPlusLibrary.templatecoil input, bool insi, bool inautosize,
                            EnergyPlusLibrary.templatehpfan infan, EnergyPlusLibrary.EPTemplateThermostat inthermostat)
        {
            this.firsttimethrough = true;
            this.data = new EnergyPlusLibrary.templatecoil();
            this.data.coilcop = input.coilcop;
            this.data.coilschedule = input.coilschedule;
            this.data.compressor = input.compressor;
            this.data.minratio = input.minratio;
            this.data.plfequation1 = input.plfequation1;
            this.data.plfequation2 = input.plfequation2;
            this.data.coilcapacity = input.coilcapacity;
            this.data.ratedshr = input.ratedshr;
            this.si = insi;
            this.setuplabel();
            this.autosize = inautosize;

            this.thercsc.readinschedules("Schedules.idf");
            this.setupcombo();
            this.setupcombo3();

            this.forward = false;

            this.fanefficiency = infan.totaleff / infan.motoreff;
            this.fanposition = infan.fanposition;
            this.fanpressure = infan.fanpress;

            this.DatatoInterface();
            this.firsttimethrough = false;
        }

        /// <summary>
        /// Shows the capacity unit beside textBox2, W in SI mode and Btu/h otherwise, matching the
        /// conversion DatatoInterface applies.
        /// </summary>
        private void setuplabel()
        {
            if (this.si)
            {
                this.label6.Text = "W";
            }
            else
            {
                this.label6.Text = "Btu/h";
            }
        }


        /// <summary>
        /// Both size combos get the same three items, so index 1 means User Defined and index 2
        /// AutoSize; the handlers and InterfacetoData depend on this order.
        /// </summary>
        private void setupcombo3()
        {
            this.comboBox3.Items.Add("-Select Input");
            this.comboBox3.Items.Add("User Defined");
            this.comboBox3.Items.Add("AutoSize");

            this.comboBox2.Items.Add("-Select Input");
            this.comboBox2.Items.Add("User Defined");
            this.comboBox2.Items.Add("AutoSize");
        }

        /// <summary>
        /// Turns stored watts into Btu/h for display, e.g. 10000 W shows as 34120.
        /// </summary>
        private double displayinip(double input)
        {
            double output;
            output = 3.412 * input;

            return output;
        }

        /// <summary>
        /// Inverse of displayinip (the factor is 1/3.412), so 34120 Btu/h typed in is stored as
        /// 10000 W.
        /// </summary>
        private double convertsi(double input)
        {
            double output;
            output = 0.29308323563892147 * input;

            return output;
        }

        /// <summary>
        /// Returns the form's own record, not a copy; a later SetData assigns a new object, so the
        /// returned one is not changed by it.
        /// </summary>
        public EnergyPlusLibrary.templatecoil GetData()
        {
            return this.data;
        }

        /// <summary>
        /// Fills the controls from data. Setting a combo's SelectedIndex runs its
        /// SelectedIndexChanged handler only when the index actually changes, and that handler may
        /// rewrite the text box just filled here.
        /// </summary>
        private void DatatoInterface()
        {
            var inputcheck = new EnergyPlusLibrary.doubledecision();
            this.textBox1.Text = inputcheck.stringoutput(this.data.coilcop);
            this.textBox18.Text = this.data.coilschedule;
            if (this.data.plfequation1 != null)
            {
                // Picks the combo entry whose name equals the stored curve; if none matches, the
                // selection is left as it was.
                for (int i = 0; i < 30; i++)
                {
                    if (this.data.plfequation1 == this.compressors[i])
                    {
                        this.comboBox1.SelectedIndex = i;
                    }
                }
            }
            if (this.autosize)
            {
                this.textBox2.Text = "autosize";
                this.comboBox3.SelectedIndex = 2;
            }
            else
            {
                // In IP mode the stored capacity is multiplied into Btu/h only when intoutput
                // returns 0 for it; otherwise stringoutput's text is shown unconverted.
                if (this.si == false)
                {
                    int test = inputcheck.intoutput(this.data.coilcapacity);
                    if (test == 0)
                    {
                        this.textBox2.Text = this.displayinip(this.data.coilcapacity).ToString();
                    }
                    else
                    {
                        this.textBox2.Text = inputcheck.stringoutput(this.data.coilcapacity);
                    }
                }
                else
                {
                    this.textBox2.Text = inputcheck.stringoutput(this.data.coilcapacity);
                }


                // The selected mode follows the text just produced: autosize text picks AutoSize,
                // anything else User Defined.
                if (this.textBox2.Text == "autosize")
                {
                    this.comboBox3.SelectedIndex = 2;
                }
                else
                {
                    this.comboBox3.SelectedIndex = 1;
                }
            }


            if (this.autosize)
            {
                this.textBox3.Text = "autosize";
                this.comboBox2.SelectedIndex = 2;
            }
            else
            {
                // SHR has no unit, so it is shown as stored in both unit systems.
                this.textBox3.Text = inputcheck.stringoutput(this.data.ratedshr);
                if (this.textBox3.Text == "autosize")
                {
                    this.comboBox2.SelectedIndex = 2;
                }
                else
                {
                    this.comboBox2.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Copies the controls back into data. The curve selection also decides the compressor
        /// fields, and capacity and SHR are written as -1000 for autosize or parsed from the text
        /// for User Defined.
        /// </summary>
        private void InterfacetoData()
        {
            var inputcheck = new EnergyPlusLibrary.doubledecision();
            this.data.coilcop = inputcheck.doubleoutput(this.textBox1.Text);
            this.data.coilschedule = this.textBox18.Text;
            if (this.comboBox1.SelectedIndex >= 0)
            {
                // compressors is kept in step with comboBox1's items, so the index maps directly
                // to a curve name.
                this.data.plfequation1 = this.compressors[this.comboBox1.SelectedIndex];
            }
            else
            {
                this.data.plfequation1 = "";
            }
            // setupcombo hides the second curve of this pair, so choosing the first one fills in
            // its partner; any other choice clears plfequation2.
            if (this.data.plfequation1 == "Scrolls_1_HGB_1_STD1")
            {
                this.data.plfequation2 = "Scrolls_1_HGB_1_STD2";
            }
            else
            {
                this.data.plfequation2 = "";
            }
            // Any selected curve sets compressor to 1 and minratio to 0.1; no curve sets both to
            // 0.
            if (this.data.plfequation1 != "")
            {
                this.data.compressor = 1;
                this.data.minratio = 0.1;
            }
            else
            {
                this.data.compressor = 0;
                this.data.minratio = 0;
            }
            // -1000 marks autosize in the record; the combo handlers check for it before showing a
            // number.
            if (this.comboBox3.SelectedIndex == 2 || this.textBox2.Text == "autosize")
            {
                this.data.coilcapacity = -1000;
            }
            // Typed capacities in IP mode are converted back to watts only when intoutput returns
            // 0, mirroring DatatoInterface. With "-Select Input" chosen and no autosize text,
            // neither branch runs and the old capacity is kept.
            if (this.comboBox3.SelectedIndex == 1 && this.textBox2.Text != "autosize")
            {
                double testcap = inputcheck.doubleoutput(this.textBox2.Text);
                int test = inputcheck.intoutput(testcap);
                if (test == 0)
                {
                    if (this.si == false)
                    {
                        this.data.coilcapacity = this.convertsi(testcap);
                    }
                    else
                    {
                        this.data.coilcapacity = testcap;
                    }
                }
                else
                {
                    this.data.coilcapacity = testcap;
                }
            }

            // Same scheme for SHR without unit conversion; index 0 also leaves the old value in
            // place.
            if (this.comboBox2.SelectedIndex == 2 || this.textBox3.Text == "autosize")
            {
                this.data.ratedshr = -1000;
            }
            if (this.comboBox2.SelectedIndex == 1 && this.textBox3.Text != "autosize")
            {
                this.data.ratedshr = inputcheck.doubleoutput(this.textBox3.Text);
            }
        }

        /// <summary>
        /// Opens the schedule editor preselected to the current name. On OK, the chosen name goes
        /// into the record and the text box, the edited schedule sets replace thercsc's, and
        /// Schedules.idf is rewritten from them.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string colname = "Cooling Coil Availability; 1 is on , 0 is off";
            var inlay = new Form19();
            inlay.SetData(this.thercsc.Schedules, this.thercsc.nschedules, this.thercsc.typelimits, this.thercsc.nlimits,
                          true, 1, this.textBox18.Text, 0, colname);
            inlay.ShowDialog();
            if (inlay.OKtoggle)
            {
                var chosenschedule = new EnergyPlusLibrary.EPcompactschedule();
                chosenschedule = inlay.get1schedule();
                this.data.coilschedule = chosenschedule.name;
                this.textBox18.Text = chosenschedule.name;
                this.thercsc.nschedules = inlay.getdata3();
                this.thercsc.Schedules = inlay.getdata1();
                this.thercsc.typelimits = inlay.getdata2();
                this.thercsc.nlimits = inlay.getdata4();

                // CreateText overwrites the file; type limits are written before schedules, each
                // followed by a blank line, in the order the editor returned them.
                using (System.IO.StreamWriter file = System.IO.File.CreateText("Schedules.idf"))
                {
                    for (int i = 0; i < this.thercsc.nlimits; i++)
                    {
                        this.thercsc.typelimits[i].writeout(file);
                        file.WriteLine();
                    }

                    for (int i = 0; i < this.thercsc.nschedules; i++)
                    {
                        this.thercsc.Schedules[i].writeout(file);
                        file.WriteLine();
                    }
                }
            }
        }

        private void textBox18_TextChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Next: saves the controls into data, flags forward and closes.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.forward = true;
            this.InterfacetoData();
            this.Close();
        }

        /// <summary>
        /// Back: also saves the controls before closing, so edits are kept in either direction;
        /// only forward differs.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.forward = false;
            this.InterfacetoData();
            this.Close();
        }

        /// <summary>
        /// Checks the COP text with ValidFloatValue4 and 0; on failure, Cancel keeps focus in the
        /// box, its text is selected and the message is shown beside it.
        /// </summary>
        private void FloatValidating1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var inputcheck = new WindowsFormsApplication1.ValidateClass();
            if (!inputcheck.ValidFloatValue4(this.textBox1.Text, 0, out string answer))
            {
                e.Cancel = true;
                this.textBox1.Select(0, this.textBox1.Text.Length);
                this.errorProvider1.SetError(this.textBox1, answer);
            }
        }

        private void FloatValidated1(object sender, System.EventArgs e)
        {
            // If all conditions have been met, clear the ErrorProvider of errors.
            this.errorProvider1.SetError(this.textBox1, "");
        }

        /// <summary>
        /// Lists the cubic curves from CompressorPLF.idf in comboBox1 and records the same names in
        /// compressors at the same index. The second curve of the STD1/STD2 pair is skipped because
        /// InterfacetoData supplies it itself.
        /// </summary>
        private void setupcombo()
        {
            var perfcurves = new readinperfcurves();
            perfcurves.readinperf("CompressorPLF.idf");
            int counter = 0;
            for (int i = 0; i < perfcurves.ncubic; i++)
            {
                if (perfcurves.cubics[i].name != "Scrolls_1_HGB_1_STD2")
                {
                    this.comboBox1.Items.Add(perfcurves.cubics[i].name);
                    this.compressors[counter] = perfcurves.cubics[i].name;
                    counter++;
                }
            }
        }


        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.firsttimethrough == false)
            {
                var inputcheck = new EnergyPlusLibrary.doubledecision();
                double xa = inputcheck.doubleoutput(this.textBox1.Text);
            }
        }

        /// <summary>
        /// User Defined enables the box and shows the stored capacity, converted as in
        /// DatatoInterface, or 0 when the record holds the autosize mark; AutoSize disables the box
        /// and writes "autosize", which InterfacetoData and FloatValidating2 both recognise.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            var inputcheck = new EnergyPlusLibrary.doubledecision();
            if (this.comboBox3.SelectedIndex == 1)
            {
                this.textBox2.Enabled = true;
                if (this.data.coilcapacity != -1000)
                {
                    if (this.si == false)
                    {
                        int test = inputcheck.intoutput(this.data.coilcapacity);
                        if (test == 0)
                        {
                            this.textBox2.Text = this.displayinip(this.data.coilcapacity).ToString();
                        }
                        else
                        {
                            this.textBox2.Text = inputcheck.stringoutput(this.data.coilcapacity);
                        }
                    }
                    else
                    {
                        this.textBox2.Text = inputcheck.stringoutput(this.data.coilcapacity);
                    }
                }
                else
                {
                    this.textBox2.Text = "0";
                }
            }
            if (this.comboBox3.SelectedIndex == 2)
            {
                this.textBox2.Enabled = false;
                this.textBox2.Text = "autosize";
            }
        }

        /// <summary>
        /// Same as the capacity combo, but for SHR and without unit conversion.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            var inputcheck = new EnergyPlusLibrary.doubledecision();
            if (this.comboBox2.SelectedIndex == 1)
            {
                this.textBox3.Enabled = true;
                if (this.data.ratedshr != -1000)
                {
                    this.textBox3.Text = inputcheck.stringoutput(this.data.ratedshr);
                }
                else
                {
                    this.textBox3.Text = "0";
                }
            }
            if (this.comboBox2.SelectedIndex == 2)
            {
                this.textBox3.Enabled = false;
                this.textBox3.Text = "autosize";
            }
        }


        /// <summary>
        /// Skips "autosize" and empty text, so those never hold focus; any other text must pass
        /// ValidFloatValue4 with 0.
        /// </summary>
        private void FloatValidating2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var checktest = new ValidateClass();
            if (this.textBox2.Text != "autosize" && this.textBox2.Text != "")
            {
                if (!checktest.ValidFloatValue4(this.textBox2.Text, 0, out string answer))
                {
                    e.Cancel = true;
                    this.textBox2.Select(0, this.textBox2.Text.Length);
                    this.errorProvider1.SetError(this.textBox2, answer);
                }
            }
        }

        private void FloatValidated2(object sender, System.EventArgs e)
        {
            // If all conditions have been met, clear the ErrorProvider of errors.
            this.errorProvider1.SetError(this.textBox2, "");
        }

        /// <summary>
        /// SHR text is checked with ValidFloatValue3 against 0.5 and 1; "autosize" and empty text
        /// are skipped.
        /// </summary>
        private void FloatValidating3(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var checktest = new ValidateClass();
            if (this.textBox3.Text != "autosize" && this.textBox3.Text != "")
            {
                if (!checktest.ValidFloatValue3(this.textBox3.Text, 0.5, 1, out string answer))
                {
                    e.Cancel = true;
                    this.textBox3.Select(0, this.textBox3.Text.Length);
                    this.errorProvider1.SetError(this.textBox3, answer);
                }
            }
        }

        private void FloatValidated3(object sender, System.EventArgs e)
        {
            // If all conditions have been met, clear the ErrorProvider of errors.
            this.errorProvider1.SetError(this.textBox3, "");
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the calculator dialog with the fan figures and ccltdb from SetData, a fixed 1 and
        /// the unit flag, then puts its result into the COP box once the dialog closes; the record
        /// itself changes only when InterfacetoData runs.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            var inputcheck = new EnergyPlusLibrary.doubledecision();

            var ccltcalcobj = new Form122();
            ccltcalcobj.setData(this.fanposition, this.fanefficiency, this.fanpressure, this.ccltdb, 1, this.si);
            ccltcalcobj.ShowDialog();
            double answer = ccltcalcobj.getData();
            this.textBox1.Text = inputcheck.stringoutput(answer);
        }

        /// <summary>
        /// Disposes the designer container, which holds errorProvider1, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events; textBox1's Leave event is
        /// routed to textBox1_TextChanged, and each number box pairs a Validating check with a
        /// Validated handler that clears its error.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.textBox18 = new TextBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.button4 = new Button();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.label2 = new Label();
            this.label3 = new Label();
            this.comboBox1 = new ComboBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.comboBox3 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.label6 = new Label();
            this.button3 = new Button();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cooling Coil Rated COP";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(142, 95);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Validated += new EventHandler(this.FloatValidated1);
            this.textBox1.Leave += new EventHandler(this.textBox1_TextChanged);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating1);
            // 
            // textBox18
            // 
            this.textBox18.Location = new System.Drawing.Point(142, 17);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(150, 20);
            this.textBox18.TabIndex = 102;
            this.textBox18.TextChanged += new EventHandler(this.textBox18_TextChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(298, 16);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(96, 20);
            this.button2.TabIndex = 101;
            this.button2.Text = "Select Schedule";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(92, 160);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 46);
            this.button1.TabIndex = 316;
            this.button1.Text = "<- Back";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(214, 160);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(116, 46);
            this.button4.TabIndex = 315;
            this.button4.Text = "Next ->";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 317;
            this.label2.Text = "Coil Availability Schedule";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 318;
            this.label3.Text = "Compressor Type";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(142, 121);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(188, 21);
            this.comboBox1.TabIndex = 319;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 13);
            this.label4.TabIndex = 320;
            this.label4.Text = "Cooling Coil Capacity";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 321;
            this.label5.Text = "Rated SHR";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(142, 43);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(150, 20);
            this.textBox2.TabIndex = 322;
            this.textBox2.Validated += new EventHandler(this.FloatValidated2);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating2);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(142, 69);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(150, 20);
            this.textBox3.TabIndex = 323;
            this.textBox3.Validated += new EventHandler(this.FloatValidated3);
            this.textBox3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating3);
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(334, 42);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(93, 21);
            this.comboBox3.TabIndex = 324;
            this.comboBox3.SelectedIndexChanged += new EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(334, 69);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(93, 21);
            this.comboBox2.TabIndex = 325;
            this.comboBox2.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(298, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 13);
            this.label6.TabIndex = 326;
            this.label6.Text = "W";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(298, 94);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(96, 20);
            this.button3.TabIndex = 327;
            this.button3.Text = "Calculate";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // Form74
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 214);
            this.ControlBox = false;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.textBox18);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "Form74";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cooling Coil";
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
