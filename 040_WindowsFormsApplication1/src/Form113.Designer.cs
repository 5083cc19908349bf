namespace WindowsFormsApplication1
{
    partial class Form113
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

        private void InitializeComponent()
        {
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbZoneReset = new System.Windows.Forms.RadioButton();
            this.rbOutsideReset = new System.Windows.Forms.RadioButton();
            this.rbFixedSetpoint = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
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
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(453, 140);
            this.groupBox3.TabIndex = 123;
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
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbZoneReset);
            this.groupBox2.Controls.Add(this.rbOutsideReset);
            this.groupBox2.Controls.Add(this.rbFixedSetpoint);
            this.groupBox2.Location = new System.Drawing.Point(471, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(138, 140);
            this.groupBox2.TabIndex = 124;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Coil Controls";
            // 
            // rbZoneReset
            // 
            this.rbZoneReset.AutoSize = true;
            this.rbZoneReset.Location = new System.Drawing.Point(6, 114);
            this.rbZoneReset.Name = "rbZoneReset";
            this.rbZoneReset.Size = new System.Drawing.Size(117, 17);
            this.rbZoneReset.TabIndex = 2;
            this.rbZoneReset.TabStop = true;
            this.rbZoneReset.Text = "Zone Control Reset";
            this.rbZoneReset.UseVisualStyleBackColor = true;
            // 
            // rbOutsideReset
            // 
            this.rbOutsideReset.AutoSize = true;
            this.rbOutsideReset.Location = new System.Drawing.Point(6, 68);
            this.rbOutsideReset.Name = "rbOutsideReset";
            this.rbOutsideReset.Size = new System.Drawing.Size(107, 17);
            this.rbOutsideReset.TabIndex = 1;
            this.rbOutsideReset.TabStop = true;
            this.rbOutsideReset.Text = "Outside Air Reset";
            this.rbOutsideReset.UseVisualStyleBackColor = true;
            // 
            // rbFixedSetpoint
            // 
            this.rbFixedSetpoint.AutoSize = true;
            this.rbFixedSetpoint.Location = new System.Drawing.Point(6, 22);
            this.rbFixedSetpoint.Name = "rbFixedSetpoint";
            this.rbFixedSetpoint.Size = new System.Drawing.Size(92, 17);
            this.rbFixedSetpoint.TabIndex = 0;
            this.rbFixedSetpoint.TabStop = true;
            this.rbFixedSetpoint.Text = "Fixed Setpoint";
            this.rbFixedSetpoint.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(108, 158);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 46);
            this.button1.TabIndex = 318;
            this.button1.Text = "<- Back";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(243, 158);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(116, 46);
            this.button4.TabIndex = 317;
            this.button4.Text = "Next ->";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // Form113
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 216);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form113";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cooling Coil";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rb1Screw;
        private System.Windows.Forms.RadioButton rb1recip;
        private System.Windows.Forms.RadioButton rb1ScrollDigital;
        private System.Windows.Forms.RadioButton rb1ScrollCycling;
        private System.Windows.Forms.RadioButton rb1ScrollHGB;
        private System.Windows.Forms.RadioButton rbScroll2Digital;
        private System.Windows.Forms.RadioButton rbScroll1Digital;
        private System.Windows.Forms.RadioButton rbScrollHGB;
        private System.Windows.Forms.RadioButton rbScroll;
        private System.Windows.Forms.RadioButton rbScrew;
        private System.Windows.Forms.RadioButton rbReciprocating;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbZoneReset;
        private System.Windows.Forms.RadioButton rbOutsideReset;
        private System.Windows.Forms.RadioButton rbFixedSetpoint;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
    }
}
