namespace ALVEREX
{
    partial class SimpleFanSelection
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
            this.rbConstantVolume = new System.Windows.Forms.RadioButton();
            this.rbVFD = new System.Windows.Forms.RadioButton();
            this.rbDamper = new System.Windows.Forms.RadioButton();
            this.rbGuideVane = new System.Windows.Forms.RadioButton();
            this.rbVaricone = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbForwardCurved = new System.Windows.Forms.RadioButton();
            this.rbPlugFan = new System.Windows.Forms.RadioButton();
            this.rbAxialFan = new System.Windows.Forms.RadioButton();
            this.rbAirfoilFan = new System.Windows.Forms.RadioButton();
            this.sname = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbConstantVolume);
            this.groupBox2.Controls.Add(this.rbVFD);
            this.groupBox2.Controls.Add(this.rbDamper);
            this.groupBox2.Controls.Add(this.rbGuideVane);
            this.groupBox2.Controls.Add(this.rbVaricone);
            this.groupBox2.Location = new System.Drawing.Point(236, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(165, 145);
            this.groupBox2.TabIndex = 96;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Fan Control";
            // 
            // rbConstantVolume
            // 
            this.rbConstantVolume.AutoSize = true;
            this.rbConstantVolume.Location = new System.Drawing.Point(20, 113);
            this.rbConstantVolume.Name = "rbConstantVolume";
            this.rbConstantVolume.Size = new System.Drawing.Size(105, 17);
            this.rbConstantVolume.TabIndex = 4;
            this.rbConstantVolume.TabStop = true;
            this.rbConstantVolume.Text = "Constant Volume";
            this.rbConstantVolume.UseVisualStyleBackColor = true;
            // 
            // rbVFD
            // 
            this.rbVFD.AutoSize = true;
            this.rbVFD.Location = new System.Drawing.Point(20, 92);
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
            this.rbDamper.Location = new System.Drawing.Point(20, 69);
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
            this.rbGuideVane.Location = new System.Drawing.Point(20, 46);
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
            this.rbVaricone.Location = new System.Drawing.Point(20, 23);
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
            this.groupBox1.Location = new System.Drawing.Point(24, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(155, 145);
            this.groupBox1.TabIndex = 95;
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
            // sname
            // 
            this.sname.Location = new System.Drawing.Point(185, 12);
            this.sname.Name = "sname";
            this.sname.ReadOnly = true;
            this.sname.Size = new System.Drawing.Size(152, 20);
            this.sname.TabIndex = 98;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(104, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 97;
            this.label1.Text = "System Name:";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(236, 228);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 42);
            this.button2.TabIndex = 100;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(97, 228);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 42);
            this.button1.TabIndex = 99;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SimpleFanSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(433, 291);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.sname);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleFanSelection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fan Type";
            this.Load += new System.EventHandler(this.SimpleFanSelection_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbConstantVolume;
        private System.Windows.Forms.RadioButton rbVFD;
        private System.Windows.Forms.RadioButton rbDamper;
        private System.Windows.Forms.RadioButton rbGuideVane;
        private System.Windows.Forms.RadioButton rbVaricone;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbForwardCurved;
        private System.Windows.Forms.RadioButton rbPlugFan;
        private System.Windows.Forms.RadioButton rbAxialFan;
        private System.Windows.Forms.RadioButton rbAirfoilFan;
        private System.Windows.Forms.TextBox sname;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
    }
}
