namespace WindowsFormsApplication1
{
    partial class SimpleCoolingCoilForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.rbEvapCondenser = new System.Windows.Forms.RadioButton();
            this.rbWellWater = new System.Windows.Forms.RadioButton();
            this.rbWaterCooled = new System.Windows.Forms.RadioButton();
            this.rbAirCooled = new System.Windows.Forms.RadioButton();
            this.rbChilledWater = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbZoneReset = new System.Windows.Forms.RadioButton();
            this.rbOutsideReset = new System.Windows.Forms.RadioButton();
            this.rbFixedSetpoint = new System.Windows.Forms.RadioButton();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.sname = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rb1Screw = new System.Windows.Forms.RadioButton();
            this.rb1recip = new System.Windows.Forms.RadioButton();
            this.rb1ScrollDigital = new System.Windows.Forms.RadioButton();
            this.rb1ScrollCycling = new System.Windows.Forms.RadioButton();
            this.rb1ScrollHGB = new System.Windows.Forms.RadioButton();
            this.rbScroll2Digital = new System.Windows.Forms.RadioButton();
            this.rbScroll1Digital = new System.Windows.Forms.RadioButton();
            this.rbScrollHGB = new System.Windows.Forms.RadioButton();
            this.rbScroll = new System.Windows.Forms.RadioButton();
            this.rbScrew = new System.Windows.Forms.RadioButton();
            this.rbReciprocating = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.rbEvapCondenser);
            this.groupBox1.Controls.Add(this.rbWellWater);
            this.groupBox1.Controls.Add(this.rbWaterCooled);
            this.groupBox1.Controls.Add(this.rbAirCooled);
            this.groupBox1.Controls.Add(this.rbChilledWater);
            this.groupBox1.Location = new System.Drawing.Point(12, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(164, 181);
            this.groupBox1.TabIndex = 89;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Available Cooling Coil Types";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(6, 134);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(147, 17);
            this.radioButton4.TabIndex = 119;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Water Source Heat Pump";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // rbEvapCondenser
            // 
            this.rbEvapCondenser.AutoSize = true;
            this.rbEvapCondenser.Location = new System.Drawing.Point(6, 111);
            this.rbEvapCondenser.Name = "rbEvapCondenser";
            this.rbEvapCondenser.Size = new System.Drawing.Size(136, 17);
            this.rbEvapCondenser.TabIndex = 4;
            this.rbEvapCondenser.TabStop = true;
            this.rbEvapCondenser.Text = "Evaporative Condenser";
            this.rbEvapCondenser.UseVisualStyleBackColor = true;
            this.rbEvapCondenser.CheckedChanged += new System.EventHandler(this.rbEvapCondenser_CheckedChanged);
            // 
            // rbWellWater
            // 
            this.rbWellWater.AutoSize = true;
            this.rbWellWater.Location = new System.Drawing.Point(6, 88);
            this.rbWellWater.Name = "rbWellWater";
            this.rbWellWater.Size = new System.Drawing.Size(114, 17);
            this.rbWellWater.TabIndex = 3;
            this.rbWellWater.TabStop = true;
            this.rbWellWater.Text = "Well Water Cooled";
            this.rbWellWater.UseVisualStyleBackColor = true;
            this.rbWellWater.CheckedChanged += new System.EventHandler(this.rbWellWater_CheckedChanged);
            // 
            // rbWaterCooled
            // 
            this.rbWaterCooled.AutoSize = true;
            this.rbWaterCooled.Location = new System.Drawing.Point(6, 65);
            this.rbWaterCooled.Name = "rbWaterCooled";
            this.rbWaterCooled.Size = new System.Drawing.Size(90, 17);
            this.rbWaterCooled.TabIndex = 2;
            this.rbWaterCooled.TabStop = true;
            this.rbWaterCooled.Text = "Water Cooled";
            this.rbWaterCooled.UseVisualStyleBackColor = true;
            this.rbWaterCooled.CheckedChanged += new System.EventHandler(this.rbWaterCooled_CheckedChanged);
            // 
            // rbAirCooled
            // 
            this.rbAirCooled.AutoSize = true;
            this.rbAirCooled.Location = new System.Drawing.Point(6, 42);
            this.rbAirCooled.Name = "rbAirCooled";
            this.rbAirCooled.Size = new System.Drawing.Size(73, 17);
            this.rbAirCooled.TabIndex = 1;
            this.rbAirCooled.TabStop = true;
            this.rbAirCooled.Text = "Air Cooled";
            this.rbAirCooled.UseVisualStyleBackColor = true;
            this.rbAirCooled.CheckedChanged += new System.EventHandler(this.rbAirCooled_CheckedChanged);
            // 
            // rbChilledWater
            // 
            this.rbChilledWater.AutoSize = true;
            this.rbChilledWater.Location = new System.Drawing.Point(6, 19);
            this.rbChilledWater.Name = "rbChilledWater";
            this.rbChilledWater.Size = new System.Drawing.Size(88, 17);
            this.rbChilledWater.TabIndex = 0;
            this.rbChilledWater.TabStop = true;
            this.rbChilledWater.Text = "Chilled Water";
            this.rbChilledWater.UseVisualStyleBackColor = true;
            this.rbChilledWater.CheckedChanged += new System.EventHandler(this.rbChilledWater_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbZoneReset);
            this.groupBox2.Controls.Add(this.rbOutsideReset);
            this.groupBox2.Controls.Add(this.rbFixedSetpoint);
            this.groupBox2.Location = new System.Drawing.Point(182, 49);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(138, 93);
            this.groupBox2.TabIndex = 90;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Coil Controls";
            // 
            // rbZoneReset
            // 
            this.rbZoneReset.AutoSize = true;
            this.rbZoneReset.Location = new System.Drawing.Point(6, 65);
            this.rbZoneReset.Name = "rbZoneReset";
            this.rbZoneReset.Size = new System.Drawing.Size(117, 17);
            this.rbZoneReset.TabIndex = 2;
            this.rbZoneReset.TabStop = true;
            this.rbZoneReset.Text = "Zone Control Reset";
            this.rbZoneReset.UseVisualStyleBackColor = true;
            this.rbZoneReset.CheckedChanged += new System.EventHandler(this.rbZoneReset_CheckedChanged);
            // 
            // rbOutsideReset
            // 
            this.rbOutsideReset.AutoSize = true;
            this.rbOutsideReset.Location = new System.Drawing.Point(6, 42);
            this.rbOutsideReset.Name = "rbOutsideReset";
            this.rbOutsideReset.Size = new System.Drawing.Size(107, 17);
            this.rbOutsideReset.TabIndex = 1;
            this.rbOutsideReset.TabStop = true;
            this.rbOutsideReset.Text = "Outside Air Reset";
            this.rbOutsideReset.UseVisualStyleBackColor = true;
            this.rbOutsideReset.CheckedChanged += new System.EventHandler(this.rbOutsideReset_CheckedChanged);
            // 
            // rbFixedSetpoint
            // 
            this.rbFixedSetpoint.AutoSize = true;
            this.rbFixedSetpoint.Location = new System.Drawing.Point(6, 19);
            this.rbFixedSetpoint.Name = "rbFixedSetpoint";
            this.rbFixedSetpoint.Size = new System.Drawing.Size(92, 17);
            this.rbFixedSetpoint.TabIndex = 0;
            this.rbFixedSetpoint.TabStop = true;
            this.rbFixedSetpoint.Text = "Fixed Setpoint";
            this.rbFixedSetpoint.UseVisualStyleBackColor = true;
            this.rbFixedSetpoint.CheckedChanged += new System.EventHandler(this.rbFixedSetpoint_CheckedChanged);
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(262, 382);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(88, 42);
            this.button4.TabIndex = 119;
            this.button4.Text = "Cancel";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button5.Location = new System.Drawing.Point(123, 382);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(95, 42);
            this.button5.TabIndex = 118;
            this.button5.Text = "OK";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // sname
            // 
            this.sname.Location = new System.Drawing.Point(198, 15);
            this.sname.Name = "sname";
            this.sname.ReadOnly = true;
            this.sname.Size = new System.Drawing.Size(152, 20);
            this.sname.TabIndex = 121;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(117, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(75, 13);
            this.label27.TabIndex = 120;
            this.label27.Text = "System Name:";
            // 
            // groupBox3
            // 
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
            this.groupBox3.Location = new System.Drawing.Point(12, 236);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(453, 140);
            this.groupBox3.TabIndex = 122;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Available Compressor Type";
            // 
            // rb1Screw
            // 
            this.rb1Screw.AutoSize = true;
            this.rb1Screw.Location = new System.Drawing.Point(314, 22);
            this.rb1Screw.Name = "rb1Screw";
            this.rb1Screw.Size = new System.Drawing.Size(64, 17);
            this.rb1Screw.TabIndex = 16;
            this.rb1Screw.TabStop = true;
            this.rb1Screw.Text = "1 Screw";
            this.rb1Screw.UseVisualStyleBackColor = true;
            this.rb1Screw.CheckedChanged += new System.EventHandler(this.rb1Screw_CheckedChanged);
            // 
            // rb1recip
            // 
            this.rb1recip.AutoSize = true;
            this.rb1recip.Location = new System.Drawing.Point(314, 83);
            this.rb1recip.Name = "rb1recip";
            this.rb1recip.Size = new System.Drawing.Size(100, 17);
            this.rb1recip.TabIndex = 15;
            this.rb1recip.TabStop = true;
            this.rb1recip.Text = "1 Reciprocating";
            this.rb1recip.UseVisualStyleBackColor = true;
            this.rb1recip.CheckedChanged += new System.EventHandler(this.rb1recip_CheckedChanged);
            // 
            // rb1ScrollDigital
            // 
            this.rb1ScrollDigital.AutoSize = true;
            this.rb1ScrollDigital.Location = new System.Drawing.Point(16, 114);
            this.rb1ScrollDigital.Name = "rb1ScrollDigital";
            this.rb1ScrollDigital.Size = new System.Drawing.Size(95, 17);
            this.rb1ScrollDigital.TabIndex = 14;
            this.rb1ScrollDigital.TabStop = true;
            this.rb1ScrollDigital.Text = "1 Scroll, Digital";
            this.rb1ScrollDigital.UseVisualStyleBackColor = true;
            this.rb1ScrollDigital.CheckedChanged += new System.EventHandler(this.rb1ScrollDigital_CheckedChanged);
            // 
            // rb1ScrollCycling
            // 
            this.rb1ScrollCycling.AutoSize = true;
            this.rb1ScrollCycling.Location = new System.Drawing.Point(16, 68);
            this.rb1ScrollCycling.Name = "rb1ScrollCycling";
            this.rb1ScrollCycling.Size = new System.Drawing.Size(100, 17);
            this.rb1ScrollCycling.TabIndex = 13;
            this.rb1ScrollCycling.TabStop = true;
            this.rb1ScrollCycling.Text = "1 Scroll, Cycling";
            this.rb1ScrollCycling.UseVisualStyleBackColor = true;
            this.rb1ScrollCycling.CheckedChanged += new System.EventHandler(this.rb1ScrollCycling_CheckedChanged);
            // 
            // rb1ScrollHGB
            // 
            this.rb1ScrollHGB.AutoSize = true;
            this.rb1ScrollHGB.Location = new System.Drawing.Point(16, 22);
            this.rb1ScrollHGB.Name = "rb1ScrollHGB";
            this.rb1ScrollHGB.Size = new System.Drawing.Size(89, 17);
            this.rb1ScrollHGB.TabIndex = 12;
            this.rb1ScrollHGB.TabStop = true;
            this.rb1ScrollHGB.Text = "1 Scroll, HGB";
            this.rb1ScrollHGB.UseVisualStyleBackColor = true;
            this.rb1ScrollHGB.CheckedChanged += new System.EventHandler(this.rb1ScrollHGB_CheckedChanged);
            // 
            // rbScroll2Digital
            // 
            this.rbScroll2Digital.AutoSize = true;
            this.rbScroll2Digital.Location = new System.Drawing.Point(166, 114);
            this.rbScroll2Digital.Name = "rbScroll2Digital";
            this.rbScroll2Digital.Size = new System.Drawing.Size(109, 17);
            this.rbScroll2Digital.TabIndex = 11;
            this.rbScroll2Digital.TabStop = true;
            this.rbScroll2Digital.Text = "2 Scrolls, 2 Digital";
            this.rbScroll2Digital.UseVisualStyleBackColor = true;
            this.rbScroll2Digital.CheckedChanged += new System.EventHandler(this.rbScroll2Digital_CheckedChanged);
            // 
            // rbScroll1Digital
            // 
            this.rbScroll1Digital.AutoSize = true;
            this.rbScroll1Digital.Location = new System.Drawing.Point(166, 83);
            this.rbScroll1Digital.Name = "rbScroll1Digital";
            this.rbScroll1Digital.Size = new System.Drawing.Size(109, 17);
            this.rbScroll1Digital.TabIndex = 10;
            this.rbScroll1Digital.TabStop = true;
            this.rbScroll1Digital.Text = "2 Scrolls, 1 Digital";
            this.rbScroll1Digital.UseVisualStyleBackColor = true;
            this.rbScroll1Digital.CheckedChanged += new System.EventHandler(this.rbScroll1Digital_CheckedChanged);
            // 
            // rbScrollHGB
            // 
            this.rbScrollHGB.AutoSize = true;
            this.rbScrollHGB.Location = new System.Drawing.Point(166, 52);
            this.rbScrollHGB.Name = "rbScrollHGB";
            this.rbScrollHGB.Size = new System.Drawing.Size(134, 17);
            this.rbScrollHGB.TabIndex = 9;
            this.rbScrollHGB.TabStop = true;
            this.rbScrollHGB.Text = "2 Scrolls, 1 HGB, 1 Std";
            this.rbScrollHGB.UseVisualStyleBackColor = true;
            this.rbScrollHGB.CheckedChanged += new System.EventHandler(this.rbScrollHGB_CheckedChanged);
            // 
            // rbScroll
            // 
            this.rbScroll.AutoSize = true;
            this.rbScroll.Location = new System.Drawing.Point(166, 22);
            this.rbScroll.Name = "rbScroll";
            this.rbScroll.Size = new System.Drawing.Size(114, 17);
            this.rbScroll.TabIndex = 8;
            this.rbScroll.TabStop = true;
            this.rbScroll.Text = "2 Scrolls, Standard";
            this.rbScroll.UseVisualStyleBackColor = true;
            this.rbScroll.CheckedChanged += new System.EventHandler(this.rbScroll_CheckedChanged);
            // 
            // rbScrew
            // 
            this.rbScrew.AutoSize = true;
            this.rbScrew.Location = new System.Drawing.Point(314, 52);
            this.rbScrew.Name = "rbScrew";
            this.rbScrew.Size = new System.Drawing.Size(64, 17);
            this.rbScrew.TabIndex = 1;
            this.rbScrew.TabStop = true;
            this.rbScrew.Text = "2 Screw";
            this.rbScrew.UseVisualStyleBackColor = true;
            this.rbScrew.CheckedChanged += new System.EventHandler(this.rbScrew_CheckedChanged);
            // 
            // rbReciprocating
            // 
            this.rbReciprocating.AutoSize = true;
            this.rbReciprocating.Location = new System.Drawing.Point(314, 114);
            this.rbReciprocating.Name = "rbReciprocating";
            this.rbReciprocating.Size = new System.Drawing.Size(100, 17);
            this.rbReciprocating.TabIndex = 0;
            this.rbReciprocating.TabStop = true;
            this.rbReciprocating.Text = "2 Reciprocating";
            this.rbReciprocating.UseVisualStyleBackColor = true;
            this.rbReciprocating.CheckedChanged += new System.EventHandler(this.rbReciprocating_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton3);
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Location = new System.Drawing.Point(326, 49);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(145, 93);
            this.groupBox4.TabIndex = 123;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Condenser Fan Controls";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(5, 65);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(92, 17);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Speed Control";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(5, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(59, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Cycling";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(5, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(134, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "On-off with Compressor";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(6, 157);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(153, 17);
            this.radioButton5.TabIndex = 120;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Ground Source Heat Pump";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton9);
            this.groupBox5.Controls.Add(this.radioButton8);
            this.groupBox5.Controls.Add(this.radioButton7);
            this.groupBox5.Controls.Add(this.radioButton6);
            this.groupBox5.Location = new System.Drawing.Point(182, 148);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(283, 82);
            this.groupBox5.TabIndex = 124;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Water/Ground Source Temperature";
            this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(6, 19);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(118, 17);
            this.radioButton6.TabIndex = 0;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "Default Well Temps";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(6, 42);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(130, 17);
            this.radioButton7.TabIndex = 1;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "Shallow Ground Temp";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(149, 19);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(130, 17);
            this.radioButton8.TabIndex = 2;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "Medium Ground Temp";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(149, 42);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(119, 17);
            this.radioButton9.TabIndex = 3;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "Deep Ground Temp";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // SimpleCoolingCoilForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(483, 437);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.sname);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleCoolingCoilForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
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

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbEvapCondenser;
        private System.Windows.Forms.RadioButton rbWellWater;
        private System.Windows.Forms.RadioButton rbWaterCooled;
        private System.Windows.Forms.RadioButton rbAirCooled;
        private System.Windows.Forms.RadioButton rbChilledWater;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbZoneReset;
        private System.Windows.Forms.RadioButton rbOutsideReset;
        private System.Windows.Forms.RadioButton rbFixedSetpoint;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox sname;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbScroll2Digital;
        private System.Windows.Forms.RadioButton rbScroll1Digital;
        private System.Windows.Forms.RadioButton rbScrollHGB;
        private System.Windows.Forms.RadioButton rbScroll;
        private System.Windows.Forms.RadioButton rbScrew;
        private System.Windows.Forms.RadioButton rbReciprocating;
        private System.Windows.Forms.RadioButton rb1ScrollDigital;
        private System.Windows.Forms.RadioButton rb1ScrollCycling;
        private System.Windows.Forms.RadioButton rb1ScrollHGB;
        private System.Windows.Forms.RadioButton rb1Screw;
        private System.Windows.Forms.RadioButton rb1recip;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton9;
    }
}
