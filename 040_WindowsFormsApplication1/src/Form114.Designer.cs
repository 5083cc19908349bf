namespace WindowsFormsApplication1
{
    partial class Form114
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbOutsideReset = new System.Windows.Forms.RadioButton();
            this.rbFixedSetpoint = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbHotWater = new System.Windows.Forms.RadioButton();
            this.rbGas = new System.Windows.Forms.RadioButton();
            this.rbElectric = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbOutsideReset);
            this.groupBox2.Controls.Add(this.rbFixedSetpoint);
            this.groupBox2.Location = new System.Drawing.Point(155, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(129, 138);
            this.groupBox2.TabIndex = 81;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Coil Controls";
            // 
            // rbOutsideReset
            // 
            this.rbOutsideReset.AutoSize = true;
            this.rbOutsideReset.Location = new System.Drawing.Point(8, 76);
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
            this.rbFixedSetpoint.Location = new System.Drawing.Point(8, 41);
            this.rbFixedSetpoint.Name = "rbFixedSetpoint";
            this.rbFixedSetpoint.Size = new System.Drawing.Size(92, 17);
            this.rbFixedSetpoint.TabIndex = 0;
            this.rbFixedSetpoint.TabStop = true;
            this.rbFixedSetpoint.Text = "Fixed Setpoint";
            this.rbFixedSetpoint.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.rbHotWater);
            this.groupBox1.Controls.Add(this.rbGas);
            this.groupBox1.Controls.Add(this.rbElectric);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(137, 138);
            this.groupBox1.TabIndex = 80;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Available Coil Types";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(29, 30);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(51, 17);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "None";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // rbHotWater
            // 
            this.rbHotWater.AutoSize = true;
            this.rbHotWater.Location = new System.Drawing.Point(29, 99);
            this.rbHotWater.Name = "rbHotWater";
            this.rbHotWater.Size = new System.Drawing.Size(74, 17);
            this.rbHotWater.TabIndex = 3;
            this.rbHotWater.TabStop = true;
            this.rbHotWater.Text = "Hot Water";
            this.rbHotWater.UseVisualStyleBackColor = true;
            // 
            // rbGas
            // 
            this.rbGas.AutoSize = true;
            this.rbGas.Location = new System.Drawing.Point(29, 76);
            this.rbGas.Name = "rbGas";
            this.rbGas.Size = new System.Drawing.Size(44, 17);
            this.rbGas.TabIndex = 1;
            this.rbGas.TabStop = true;
            this.rbGas.Text = "Gas";
            this.rbGas.UseVisualStyleBackColor = true;
            // 
            // rbElectric
            // 
            this.rbElectric.AutoSize = true;
            this.rbElectric.Location = new System.Drawing.Point(29, 53);
            this.rbElectric.Name = "rbElectric";
            this.rbElectric.Size = new System.Drawing.Size(60, 17);
            this.rbElectric.TabIndex = 0;
            this.rbElectric.TabStop = true;
            this.rbElectric.Text = "Electric";
            this.rbElectric.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(20, 156);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 46);
            this.button1.TabIndex = 320;
            this.button1.Text = "<- Back";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(155, 156);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(116, 46);
            this.button4.TabIndex = 319;
            this.button4.Text = "Next ->";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // Form114
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 210);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form114";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Heating Coil";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbOutsideReset;
        private System.Windows.Forms.RadioButton rbFixedSetpoint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbHotWater;
        private System.Windows.Forms.RadioButton rbGas;
        private System.Windows.Forms.RadioButton rbElectric;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
    }
}
