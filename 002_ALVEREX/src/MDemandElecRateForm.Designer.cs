namespace ALVEREX
{
    partial class MDemandElecRateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tb60 = new System.Windows.Forms.TextBox();
            this.tb59 = new System.Windows.Forms.TextBox();
            this.tb58 = new System.Windows.Forms.TextBox();
            this.tb57 = new System.Windows.Forms.TextBox();
            this.tb56 = new System.Windows.Forms.TextBox();
            this.tb55 = new System.Windows.Forms.TextBox();
            this.tb54 = new System.Windows.Forms.TextBox();
            this.tb53 = new System.Windows.Forms.TextBox();
            this.tb52 = new System.Windows.Forms.TextBox();
            this.tb51 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.tb50 = new System.Windows.Forms.TextBox();
            this.tb49 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tb48 = new System.Windows.Forms.TextBox();
            this.tb47 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tb46 = new System.Windows.Forms.TextBox();
            this.tb45 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tb44 = new System.Windows.Forms.TextBox();
            this.tb43 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tb42 = new System.Windows.Forms.TextBox();
            this.tb41 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.tb20 = new System.Windows.Forms.TextBox();
            this.tb19 = new System.Windows.Forms.TextBox();
            this.tb18 = new System.Windows.Forms.TextBox();
            this.tb17 = new System.Windows.Forms.TextBox();
            this.tb16 = new System.Windows.Forms.TextBox();
            this.tb15 = new System.Windows.Forms.TextBox();
            this.tb14 = new System.Windows.Forms.TextBox();
            this.tb13 = new System.Windows.Forms.TextBox();
            this.tb12 = new System.Windows.Forms.TextBox();
            this.tb11 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.tb10 = new System.Windows.Forms.TextBox();
            this.tb9 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.tb8 = new System.Windows.Forms.TextBox();
            this.tb7 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.tb6 = new System.Windows.Forms.TextBox();
            this.tb5 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.tb4 = new System.Windows.Forms.TextBox();
            this.tb3 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tb2 = new System.Windows.Forms.TextBox();
            this.tb1 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cbLastPrimary = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbFirstPrimary = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbTransformationCharge = new System.Windows.Forms.TextBox();
            this.tbCapacityCharge = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbCustomerCharge = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSurcharge = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFuelAdjustment = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbMinimumBill = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbRateCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbRateName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CButton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.tb60);
            this.panel1.Controls.Add(this.tb59);
            this.panel1.Controls.Add(this.tb58);
            this.panel1.Controls.Add(this.tb57);
            this.panel1.Controls.Add(this.tb56);
            this.panel1.Controls.Add(this.tb55);
            this.panel1.Controls.Add(this.tb54);
            this.panel1.Controls.Add(this.tb53);
            this.panel1.Controls.Add(this.tb52);
            this.panel1.Controls.Add(this.tb51);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.tb50);
            this.panel1.Controls.Add(this.tb49);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.tb48);
            this.panel1.Controls.Add(this.tb47);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.tb46);
            this.panel1.Controls.Add(this.tb45);
            this.panel1.Controls.Add(this.label32);
            this.panel1.Controls.Add(this.label35);
            this.panel1.Controls.Add(this.tb44);
            this.panel1.Controls.Add(this.tb43);
            this.panel1.Controls.Add(this.label36);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.tb42);
            this.panel1.Controls.Add(this.tb41);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.tb20);
            this.panel1.Controls.Add(this.tb19);
            this.panel1.Controls.Add(this.tb18);
            this.panel1.Controls.Add(this.tb17);
            this.panel1.Controls.Add(this.tb16);
            this.panel1.Controls.Add(this.tb15);
            this.panel1.Controls.Add(this.tb14);
            this.panel1.Controls.Add(this.tb13);
            this.panel1.Controls.Add(this.tb12);
            this.panel1.Controls.Add(this.tb11);
            this.panel1.Controls.Add(this.label53);
            this.panel1.Controls.Add(this.label52);
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.label49);
            this.panel1.Controls.Add(this.tb10);
            this.panel1.Controls.Add(this.tb9);
            this.panel1.Controls.Add(this.label38);
            this.panel1.Controls.Add(this.label39);
            this.panel1.Controls.Add(this.tb8);
            this.panel1.Controls.Add(this.tb7);
            this.panel1.Controls.Add(this.label43);
            this.panel1.Controls.Add(this.label44);
            this.panel1.Controls.Add(this.tb6);
            this.panel1.Controls.Add(this.tb5);
            this.panel1.Controls.Add(this.label33);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.tb4);
            this.panel1.Controls.Add(this.tb3);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.tb2);
            this.panel1.Controls.Add(this.tb1);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.cbLastPrimary);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.cbFirstPrimary);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Location = new System.Drawing.Point(12, 154);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 391);
            this.panel1.TabIndex = 205;
            // 
            // tb60
            // 
            this.tb60.Location = new System.Drawing.Point(489, 347);
            this.tb60.Name = "tb60";
            this.tb60.Size = new System.Drawing.Size(69, 20);
            this.tb60.TabIndex = 41;
            this.tb60.Validated += new System.EventHandler(this.FloatValidated66);
            this.tb60.Leave += new System.EventHandler(this.tb60_Leave);
            this.tb60.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating66);
            // 
            // tb59
            // 
            this.tb59.Location = new System.Drawing.Point(489, 321);
            this.tb59.Name = "tb59";
            this.tb59.Size = new System.Drawing.Size(69, 20);
            this.tb59.TabIndex = 40;
            this.tb59.Validated += new System.EventHandler(this.FloatValidated65);
            this.tb59.Leave += new System.EventHandler(this.tb59_Leave);
            this.tb59.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating65);
            // 
            // tb58
            // 
            this.tb58.Location = new System.Drawing.Point(489, 295);
            this.tb58.Name = "tb58";
            this.tb58.Size = new System.Drawing.Size(69, 20);
            this.tb58.TabIndex = 39;
            this.tb58.Validated += new System.EventHandler(this.FloatValidated64);
            this.tb58.Leave += new System.EventHandler(this.tb58_Leave);
            this.tb58.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating64);
            // 
            // tb57
            // 
            this.tb57.Location = new System.Drawing.Point(489, 269);
            this.tb57.Name = "tb57";
            this.tb57.Size = new System.Drawing.Size(69, 20);
            this.tb57.TabIndex = 38;
            this.tb57.Validated += new System.EventHandler(this.FloatValidated63);
            this.tb57.Leave += new System.EventHandler(this.tb57_Leave);
            this.tb57.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating63);
            // 
            // tb56
            // 
            this.tb56.Location = new System.Drawing.Point(489, 243);
            this.tb56.Name = "tb56";
            this.tb56.Size = new System.Drawing.Size(69, 20);
            this.tb56.TabIndex = 37;
            this.tb56.Validated += new System.EventHandler(this.FloatValidated62);
            this.tb56.Leave += new System.EventHandler(this.tb56_Leave);
            this.tb56.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating62);
            // 
            // tb55
            // 
            this.tb55.Location = new System.Drawing.Point(489, 217);
            this.tb55.Name = "tb55";
            this.tb55.Size = new System.Drawing.Size(69, 20);
            this.tb55.TabIndex = 36;
            this.tb55.Validated += new System.EventHandler(this.FloatValidated61);
            this.tb55.Leave += new System.EventHandler(this.tb55_Leave);
            this.tb55.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating61);
            // 
            // tb54
            // 
            this.tb54.Location = new System.Drawing.Point(489, 191);
            this.tb54.Name = "tb54";
            this.tb54.Size = new System.Drawing.Size(69, 20);
            this.tb54.TabIndex = 35;
            this.tb54.Validated += new System.EventHandler(this.FloatValidated60);
            this.tb54.Leave += new System.EventHandler(this.tb54_Leave);
            this.tb54.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating60);
            // 
            // tb53
            // 
            this.tb53.Location = new System.Drawing.Point(489, 165);
            this.tb53.Name = "tb53";
            this.tb53.Size = new System.Drawing.Size(69, 20);
            this.tb53.TabIndex = 34;
            this.tb53.Validated += new System.EventHandler(this.FloatValidated59);
            this.tb53.Leave += new System.EventHandler(this.tb53_Leave);
            this.tb53.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating59);
            // 
            // tb52
            // 
            this.tb52.Location = new System.Drawing.Point(489, 139);
            this.tb52.Name = "tb52";
            this.tb52.Size = new System.Drawing.Size(69, 20);
            this.tb52.TabIndex = 33;
            this.tb52.Validated += new System.EventHandler(this.FloatValidated58);
            this.tb52.Leave += new System.EventHandler(this.tb52_Leave);
            this.tb52.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating58);
            // 
            // tb51
            // 
            this.tb51.Location = new System.Drawing.Point(489, 113);
            this.tb51.Name = "tb51";
            this.tb51.Size = new System.Drawing.Size(69, 20);
            this.tb51.TabIndex = 32;
            this.tb51.Validated += new System.EventHandler(this.FloatValidated57);
            this.tb51.Leave += new System.EventHandler(this.tb51_Leave);
            this.tb51.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating57);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(494, 97);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(61, 13);
            this.label24.TabIndex = 252;
            this.label24.Text = "cents/kWh";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(435, 97);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(30, 13);
            this.label25.TabIndex = 251;
            this.label25.Text = "kWh";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(394, 350);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(19, 13);
            this.label26.TabIndex = 250;
            this.label26.Text = "10";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(394, 324);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 249;
            this.label27.Text = "9";
            // 
            // tb50
            // 
            this.tb50.Location = new System.Drawing.Point(414, 347);
            this.tb50.Name = "tb50";
            this.tb50.Size = new System.Drawing.Size(69, 20);
            this.tb50.TabIndex = 31;
            this.tb50.Validated += new System.EventHandler(this.FloatValidated56);
            this.tb50.Leave += new System.EventHandler(this.tb50_Leave);
            this.tb50.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating56);
            // 
            // tb49
            // 
            this.tb49.Location = new System.Drawing.Point(414, 321);
            this.tb49.Name = "tb49";
            this.tb49.Size = new System.Drawing.Size(69, 20);
            this.tb49.TabIndex = 30;
            this.tb49.Validated += new System.EventHandler(this.FloatValidated55);
            this.tb49.Leave += new System.EventHandler(this.tb49_Leave);
            this.tb49.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating55);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(394, 298);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(13, 13);
            this.label28.TabIndex = 246;
            this.label28.Text = "8";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(394, 272);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(13, 13);
            this.label29.TabIndex = 245;
            this.label29.Text = "7";
            // 
            // tb48
            // 
            this.tb48.Location = new System.Drawing.Point(414, 295);
            this.tb48.Name = "tb48";
            this.tb48.Size = new System.Drawing.Size(69, 20);
            this.tb48.TabIndex = 29;
            this.tb48.Validated += new System.EventHandler(this.FloatValidated54);
            this.tb48.Leave += new System.EventHandler(this.tb48_Leave);
            this.tb48.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating54);
            // 
            // tb47
            // 
            this.tb47.Location = new System.Drawing.Point(414, 269);
            this.tb47.Name = "tb47";
            this.tb47.Size = new System.Drawing.Size(69, 20);
            this.tb47.TabIndex = 28;
            this.tb47.Validated += new System.EventHandler(this.FloatValidated53);
            this.tb47.Leave += new System.EventHandler(this.tb47_Leave);
            this.tb47.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating53);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(394, 246);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(13, 13);
            this.label30.TabIndex = 242;
            this.label30.Text = "6";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(394, 220);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(13, 13);
            this.label31.TabIndex = 241;
            this.label31.Text = "5";
            // 
            // tb46
            // 
            this.tb46.Location = new System.Drawing.Point(414, 243);
            this.tb46.Name = "tb46";
            this.tb46.Size = new System.Drawing.Size(69, 20);
            this.tb46.TabIndex = 27;
            this.tb46.Validated += new System.EventHandler(this.FloatValidated52);
            this.tb46.Leave += new System.EventHandler(this.tb46_Leave);
            this.tb46.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating52);
            // 
            // tb45
            // 
            this.tb45.Location = new System.Drawing.Point(414, 217);
            this.tb45.Name = "tb45";
            this.tb45.Size = new System.Drawing.Size(69, 20);
            this.tb45.TabIndex = 26;
            this.tb45.Validated += new System.EventHandler(this.FloatValidated51);
            this.tb45.Leave += new System.EventHandler(this.tb45_Leave);
            this.tb45.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating51);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(394, 194);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(13, 13);
            this.label32.TabIndex = 238;
            this.label32.Text = "4";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(394, 168);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 237;
            this.label35.Text = "3";
            // 
            // tb44
            // 
            this.tb44.Location = new System.Drawing.Point(414, 191);
            this.tb44.Name = "tb44";
            this.tb44.Size = new System.Drawing.Size(69, 20);
            this.tb44.TabIndex = 25;
            this.tb44.Validated += new System.EventHandler(this.FloatValidated50);
            this.tb44.Leave += new System.EventHandler(this.tb44_Leave);
            this.tb44.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating50);
            // 
            // tb43
            // 
            this.tb43.Location = new System.Drawing.Point(414, 165);
            this.tb43.Name = "tb43";
            this.tb43.Size = new System.Drawing.Size(69, 20);
            this.tb43.TabIndex = 24;
            this.tb43.Validated += new System.EventHandler(this.FloatValidated49);
            this.tb43.Leave += new System.EventHandler(this.tb43_Leave);
            this.tb43.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating49);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(394, 142);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(13, 13);
            this.label36.TabIndex = 234;
            this.label36.Text = "2";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(394, 116);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(13, 13);
            this.label37.TabIndex = 233;
            this.label37.Text = "1";
            // 
            // tb42
            // 
            this.tb42.Location = new System.Drawing.Point(414, 139);
            this.tb42.Name = "tb42";
            this.tb42.Size = new System.Drawing.Size(69, 20);
            this.tb42.TabIndex = 23;
            this.tb42.Validated += new System.EventHandler(this.FloatValidated48);
            this.tb42.Leave += new System.EventHandler(this.tb42_Leave);
            this.tb42.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating48);
            // 
            // tb41
            // 
            this.tb41.Location = new System.Drawing.Point(414, 113);
            this.tb41.Name = "tb41";
            this.tb41.Size = new System.Drawing.Size(69, 20);
            this.tb41.TabIndex = 22;
            this.tb41.Validated += new System.EventHandler(this.FloatValidated47);
            this.tb41.Leave += new System.EventHandler(this.tb41_Leave);
            this.tb41.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating47);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(443, 74);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(98, 13);
            this.label41.TabIndex = 229;
            this.label41.Text = "Consumption Steps\r\n";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(442, 46);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(99, 13);
            this.label42.TabIndex = 228;
            this.label42.Text = "NonPrimary Months";
            // 
            // tb20
            // 
            this.tb20.Location = new System.Drawing.Point(185, 347);
            this.tb20.Name = "tb20";
            this.tb20.Size = new System.Drawing.Size(69, 20);
            this.tb20.TabIndex = 21;
            this.tb20.Validated += new System.EventHandler(this.FloatValidated26);
            this.tb20.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating26);
            // 
            // tb19
            // 
            this.tb19.Location = new System.Drawing.Point(185, 321);
            this.tb19.Name = "tb19";
            this.tb19.Size = new System.Drawing.Size(69, 20);
            this.tb19.TabIndex = 20;
            this.tb19.Validated += new System.EventHandler(this.FloatValidated25);
            this.tb19.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating25);
            // 
            // tb18
            // 
            this.tb18.Location = new System.Drawing.Point(185, 295);
            this.tb18.Name = "tb18";
            this.tb18.Size = new System.Drawing.Size(69, 20);
            this.tb18.TabIndex = 19;
            this.tb18.Validated += new System.EventHandler(this.FloatValidated24);
            this.tb18.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating24);
            // 
            // tb17
            // 
            this.tb17.Location = new System.Drawing.Point(185, 269);
            this.tb17.Name = "tb17";
            this.tb17.Size = new System.Drawing.Size(69, 20);
            this.tb17.TabIndex = 18;
            this.tb17.Validated += new System.EventHandler(this.FloatValidated23);
            this.tb17.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating23);
            // 
            // tb16
            // 
            this.tb16.Location = new System.Drawing.Point(185, 243);
            this.tb16.Name = "tb16";
            this.tb16.Size = new System.Drawing.Size(69, 20);
            this.tb16.TabIndex = 17;
            this.tb16.Validated += new System.EventHandler(this.FloatValidated22);
            this.tb16.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating22);
            // 
            // tb15
            // 
            this.tb15.Location = new System.Drawing.Point(185, 217);
            this.tb15.Name = "tb15";
            this.tb15.Size = new System.Drawing.Size(69, 20);
            this.tb15.TabIndex = 16;
            this.tb15.Validated += new System.EventHandler(this.FloatValidated21);
            this.tb15.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating21);
            // 
            // tb14
            // 
            this.tb14.Location = new System.Drawing.Point(185, 191);
            this.tb14.Name = "tb14";
            this.tb14.Size = new System.Drawing.Size(69, 20);
            this.tb14.TabIndex = 15;
            this.tb14.Validated += new System.EventHandler(this.FloatValidated20);
            this.tb14.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating20);
            // 
            // tb13
            // 
            this.tb13.Location = new System.Drawing.Point(185, 165);
            this.tb13.Name = "tb13";
            this.tb13.Size = new System.Drawing.Size(69, 20);
            this.tb13.TabIndex = 14;
            this.tb13.Validated += new System.EventHandler(this.FloatValidated19);
            this.tb13.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating19);
            // 
            // tb12
            // 
            this.tb12.Location = new System.Drawing.Point(185, 139);
            this.tb12.Name = "tb12";
            this.tb12.Size = new System.Drawing.Size(69, 20);
            this.tb12.TabIndex = 13;
            this.tb12.Validated += new System.EventHandler(this.FloatValidated18);
            this.tb12.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating18);
            // 
            // tb11
            // 
            this.tb11.Location = new System.Drawing.Point(185, 113);
            this.tb11.Name = "tb11";
            this.tb11.Size = new System.Drawing.Size(69, 20);
            this.tb11.TabIndex = 12;
            this.tb11.Validated += new System.EventHandler(this.FloatValidated17);
            this.tb11.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating17);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(190, 97);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(61, 13);
            this.label53.TabIndex = 106;
            this.label53.Text = "cents/kWh";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(131, 97);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(30, 13);
            this.label52.TabIndex = 105;
            this.label52.Text = "kWh";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(90, 350);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(19, 13);
            this.label48.TabIndex = 99;
            this.label48.Text = "10";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(90, 324);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(13, 13);
            this.label49.TabIndex = 98;
            this.label49.Text = "9";
            // 
            // tb10
            // 
            this.tb10.Location = new System.Drawing.Point(110, 347);
            this.tb10.Name = "tb10";
            this.tb10.Size = new System.Drawing.Size(69, 20);
            this.tb10.TabIndex = 11;
            this.tb10.Validated += new System.EventHandler(this.FloatValidated16);
            this.tb10.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating16);
            // 
            // tb9
            // 
            this.tb9.Location = new System.Drawing.Point(110, 321);
            this.tb9.Name = "tb9";
            this.tb9.Size = new System.Drawing.Size(69, 20);
            this.tb9.TabIndex = 10;
            this.tb9.Validated += new System.EventHandler(this.FloatValidated15);
            this.tb9.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating15);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(90, 298);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(13, 13);
            this.label38.TabIndex = 86;
            this.label38.Text = "8";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(90, 272);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(13, 13);
            this.label39.TabIndex = 85;
            this.label39.Text = "7";
            // 
            // tb8
            // 
            this.tb8.Location = new System.Drawing.Point(110, 295);
            this.tb8.Name = "tb8";
            this.tb8.Size = new System.Drawing.Size(69, 20);
            this.tb8.TabIndex = 9;
            this.tb8.Validated += new System.EventHandler(this.FloatValidated14);
            this.tb8.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating14);
            // 
            // tb7
            // 
            this.tb7.Location = new System.Drawing.Point(110, 269);
            this.tb7.Name = "tb7";
            this.tb7.Size = new System.Drawing.Size(69, 20);
            this.tb7.TabIndex = 8;
            this.tb7.Validated += new System.EventHandler(this.FloatValidated13);
            this.tb7.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating13);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(90, 246);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(13, 13);
            this.label43.TabIndex = 73;
            this.label43.Text = "6";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(90, 220);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(13, 13);
            this.label44.TabIndex = 72;
            this.label44.Text = "5";
            // 
            // tb6
            // 
            this.tb6.Location = new System.Drawing.Point(110, 242);
            this.tb6.Name = "tb6";
            this.tb6.Size = new System.Drawing.Size(69, 20);
            this.tb6.TabIndex = 7;
            this.tb6.Validated += new System.EventHandler(this.FloatValidated12);
            this.tb6.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating12);
            // 
            // tb5
            // 
            this.tb5.Location = new System.Drawing.Point(110, 217);
            this.tb5.Name = "tb5";
            this.tb5.Size = new System.Drawing.Size(69, 20);
            this.tb5.TabIndex = 6;
            this.tb5.Validated += new System.EventHandler(this.FloatValidated11);
            this.tb5.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating11);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(90, 194);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(13, 13);
            this.label33.TabIndex = 60;
            this.label33.Text = "4";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(90, 168);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(13, 13);
            this.label34.TabIndex = 59;
            this.label34.Text = "3";
            // 
            // tb4
            // 
            this.tb4.Location = new System.Drawing.Point(110, 191);
            this.tb4.Name = "tb4";
            this.tb4.Size = new System.Drawing.Size(69, 20);
            this.tb4.TabIndex = 5;
            this.tb4.Validated += new System.EventHandler(this.FloatValidated10);
            this.tb4.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating10);
            // 
            // tb3
            // 
            this.tb3.Location = new System.Drawing.Point(110, 165);
            this.tb3.Name = "tb3";
            this.tb3.Size = new System.Drawing.Size(69, 20);
            this.tb3.TabIndex = 4;
            this.tb3.Validated += new System.EventHandler(this.FloatValidated9);
            this.tb3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating9);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(90, 142);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(13, 13);
            this.label23.TabIndex = 36;
            this.label23.Text = "2";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(90, 116);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(13, 13);
            this.label22.TabIndex = 35;
            this.label22.Text = "1";
            // 
            // tb2
            // 
            this.tb2.Location = new System.Drawing.Point(110, 139);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(69, 20);
            this.tb2.TabIndex = 3;
            this.tb2.Validated += new System.EventHandler(this.FloatValidated8);
            this.tb2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating8);
            // 
            // tb1
            // 
            this.tb1.Location = new System.Drawing.Point(110, 113);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(69, 20);
            this.tb1.TabIndex = 2;
            this.tb1.Validated += new System.EventHandler(this.FloatValidated7);
            this.tb1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating7);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(131, 74);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Consumption Steps\r\n";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(140, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 13);
            this.label17.TabIndex = 26;
            this.label17.Text = "Primary Months";
            // 
            // cbLastPrimary
            // 
            this.cbLastPrimary.FormattingEnabled = true;
            this.cbLastPrimary.Location = new System.Drawing.Point(438, 7);
            this.cbLastPrimary.Name = "cbLastPrimary";
            this.cbLastPrimary.Size = new System.Drawing.Size(199, 21);
            this.cbLastPrimary.TabIndex = 1;
            this.cbLastPrimary.SelectedIndexChanged += new System.EventHandler(this.cbLastPrimary_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(335, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(97, 13);
            this.label16.TabIndex = 24;
            this.label16.Text = "Last Primary Month";
            // 
            // cbFirstPrimary
            // 
            this.cbFirstPrimary.FormattingEnabled = true;
            this.cbFirstPrimary.Location = new System.Drawing.Point(108, 7);
            this.cbFirstPrimary.Name = "cbFirstPrimary";
            this.cbFirstPrimary.Size = new System.Drawing.Size(202, 21);
            this.cbFirstPrimary.TabIndex = 0;
            this.cbFirstPrimary.SelectedIndexChanged += new System.EventHandler(this.cbFirstPrimary_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 13);
            this.label15.TabIndex = 22;
            this.label15.Text = "First Primary Month";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.tbTransformationCharge);
            this.panel2.Controls.Add(this.tbCapacityCharge);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.tbCustomerCharge);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.tbSurcharge);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.tbFuelAdjustment);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tbMinimumBill);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.tbRateCode);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.tbRateName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(650, 136);
            this.panel2.TabIndex = 204;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(590, 107);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 13);
            this.label14.TabIndex = 21;
            this.label14.Text = "$/kW";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(590, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 13);
            this.label13.TabIndex = 20;
            this.label13.Text = "$/kW";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(590, 53);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 19;
            this.label12.Text = "$/month";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(335, 105);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(114, 13);
            this.label11.TabIndex = 18;
            this.label11.Text = "Transformation Charge";
            // 
            // tbTransformationCharge
            // 
            this.tbTransformationCharge.Location = new System.Drawing.Point(464, 102);
            this.tbTransformationCharge.Name = "tbTransformationCharge";
            this.tbTransformationCharge.Size = new System.Drawing.Size(120, 20);
            this.tbTransformationCharge.TabIndex = 7;
            this.tbTransformationCharge.Validated += new System.EventHandler(this.FloatValidated6);
            this.tbTransformationCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating6);
            // 
            // tbCapacityCharge
            // 
            this.tbCapacityCharge.Location = new System.Drawing.Point(464, 76);
            this.tbCapacityCharge.Name = "tbCapacityCharge";
            this.tbCapacityCharge.Size = new System.Drawing.Size(120, 20);
            this.tbCapacityCharge.TabIndex = 6;
            this.tbCapacityCharge.Validated += new System.EventHandler(this.FloatValidated5);
            this.tbCapacityCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating5);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(335, 79);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "Capacity Charge";
            // 
            // tbCustomerCharge
            // 
            this.tbCustomerCharge.Location = new System.Drawing.Point(464, 50);
            this.tbCustomerCharge.Name = "tbCustomerCharge";
            this.tbCustomerCharge.Size = new System.Drawing.Size(120, 20);
            this.tbCustomerCharge.TabIndex = 5;
            this.tbCustomerCharge.Validated += new System.EventHandler(this.FloatValidated4);
            this.tbCustomerCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating4);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(335, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Customer Charge";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(254, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "%";
            // 
            // tbSurcharge
            // 
            this.tbSurcharge.Location = new System.Drawing.Point(128, 102);
            this.tbSurcharge.Name = "tbSurcharge";
            this.tbSurcharge.Size = new System.Drawing.Size(118, 20);
            this.tbSurcharge.TabIndex = 4;
            this.tbSurcharge.Validated += new System.EventHandler(this.FloatValidated3);
            this.tbSurcharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating3);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Surcharge";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(254, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "cents/kWh";
            // 
            // tbFuelAdjustment
            // 
            this.tbFuelAdjustment.Location = new System.Drawing.Point(128, 76);
            this.tbFuelAdjustment.Name = "tbFuelAdjustment";
            this.tbFuelAdjustment.Size = new System.Drawing.Size(118, 20);
            this.tbFuelAdjustment.TabIndex = 3;
            this.tbFuelAdjustment.Validated += new System.EventHandler(this.FloatValidated2);
            this.tbFuelAdjustment.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating2);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Fuel Adjustment";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(257, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "$/month";
            // 
            // tbMinimumBill
            // 
            this.tbMinimumBill.Location = new System.Drawing.Point(128, 50);
            this.tbMinimumBill.Name = "tbMinimumBill";
            this.tbMinimumBill.Size = new System.Drawing.Size(120, 20);
            this.tbMinimumBill.TabIndex = 2;
            this.tbMinimumBill.Validated += new System.EventHandler(this.FloatValidated1);
            this.tbMinimumBill.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Minimum Bill";
            // 
            // tbRateCode
            // 
            this.tbRateCode.Location = new System.Drawing.Point(403, 8);
            this.tbRateCode.Name = "tbRateCode";
            this.tbRateCode.Size = new System.Drawing.Size(234, 20);
            this.tbRateCode.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(335, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Rate Code:";
            // 
            // tbRateName
            // 
            this.tbRateName.Location = new System.Drawing.Point(81, 8);
            this.tbRateName.Name = "tbRateName";
            this.tbRateName.Size = new System.Drawing.Size(231, 20);
            this.tbRateName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rate Name:";
            // 
            // CButton
            // 
            this.CButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CButton.Location = new System.Drawing.Point(391, 561);
            this.CButton.Name = "CButton";
            this.CButton.Size = new System.Drawing.Size(88, 41);
            this.CButton.TabIndex = 208;
            this.CButton.Text = "Cancel";
            this.CButton.UseVisualStyleBackColor = true;
            this.CButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(188, 561);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(95, 41);
            this.OKbutton.TabIndex = 207;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // MDemandElecRateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 620);
            this.Controls.Add(this.CButton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "MDemandElecRateForm";
            this.ShowInTaskbar = false;
            this.Text = "Monthly Demand Electric Rate";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tb60;
        private System.Windows.Forms.TextBox tb59;
        private System.Windows.Forms.TextBox tb58;
        private System.Windows.Forms.TextBox tb57;
        private System.Windows.Forms.TextBox tb56;
        private System.Windows.Forms.TextBox tb55;
        private System.Windows.Forms.TextBox tb54;
        private System.Windows.Forms.TextBox tb53;
        private System.Windows.Forms.TextBox tb52;
        private System.Windows.Forms.TextBox tb51;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tb50;
        private System.Windows.Forms.TextBox tb49;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tb48;
        private System.Windows.Forms.TextBox tb47;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tb46;
        private System.Windows.Forms.TextBox tb45;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tb44;
        private System.Windows.Forms.TextBox tb43;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox tb42;
        private System.Windows.Forms.TextBox tb41;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox tb20;
        private System.Windows.Forms.TextBox tb19;
        private System.Windows.Forms.TextBox tb18;
        private System.Windows.Forms.TextBox tb17;
        private System.Windows.Forms.TextBox tb16;
        private System.Windows.Forms.TextBox tb15;
        private System.Windows.Forms.TextBox tb14;
        private System.Windows.Forms.TextBox tb13;
        private System.Windows.Forms.TextBox tb12;
        private System.Windows.Forms.TextBox tb11;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox tb10;
        private System.Windows.Forms.TextBox tb9;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tb8;
        private System.Windows.Forms.TextBox tb7;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox tb6;
        private System.Windows.Forms.TextBox tb5;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tb4;
        private System.Windows.Forms.TextBox tb3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tb2;
        private System.Windows.Forms.TextBox tb1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbLastPrimary;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbFirstPrimary;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbTransformationCharge;
        private System.Windows.Forms.TextBox tbCapacityCharge;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbCustomerCharge;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbSurcharge;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFuelAdjustment;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbMinimumBill;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbRateCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbRateName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CButton;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
