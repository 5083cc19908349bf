namespace ALVEREX
{
    partial class HeatRecovery
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sname = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbPlate = new System.Windows.Forms.RadioButton();
            this.rbRunAround = new System.Windows.Forms.RadioButton();
            this.rbHeatPipe = new System.Windows.Forms.RadioButton();
            this.rbHeatWheel = new System.Windows.Forms.RadioButton();
            this.rbNoHR = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSensible = new System.Windows.Forms.TextBox();
            this.tbLatent = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // sname
            // 
            this.sname.Location = new System.Drawing.Point(200, 12);
            this.sname.Name = "sname";
            this.sname.ReadOnly = true;
            this.sname.Size = new System.Drawing.Size(152, 20);
            this.sname.TabIndex = 74;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(119, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 73;
            this.label1.Text = "System Name:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbPlate);
            this.groupBox1.Controls.Add(this.rbRunAround);
            this.groupBox1.Controls.Add(this.rbHeatPipe);
            this.groupBox1.Controls.Add(this.rbHeatWheel);
            this.groupBox1.Controls.Add(this.rbNoHR);
            this.groupBox1.Location = new System.Drawing.Point(12, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(178, 147);
            this.groupBox1.TabIndex = 75;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Available Heat Recovery Options";
            // 
            // rbPlate
            // 
            this.rbPlate.AutoSize = true;
            this.rbPlate.Location = new System.Drawing.Point(20, 120);
            this.rbPlate.Name = "rbPlate";
            this.rbPlate.Size = new System.Drawing.Size(49, 17);
            this.rbPlate.TabIndex = 4;
            this.rbPlate.TabStop = true;
            this.rbPlate.Text = "Plate";
            this.rbPlate.UseVisualStyleBackColor = true;
            this.rbPlate.CheckedChanged += new System.EventHandler(this.rbPlate_CheckedChanged);
            // 
            // rbRunAround
            // 
            this.rbRunAround.AutoSize = true;
            this.rbRunAround.Location = new System.Drawing.Point(20, 97);
            this.rbRunAround.Name = "rbRunAround";
            this.rbRunAround.Size = new System.Drawing.Size(82, 17);
            this.rbRunAround.TabIndex = 3;
            this.rbRunAround.TabStop = true;
            this.rbRunAround.Text = "Run Around";
            this.rbRunAround.UseVisualStyleBackColor = true;
            this.rbRunAround.CheckedChanged += new System.EventHandler(this.rbRunAround_CheckedChanged);
            // 
            // rbHeatPipe
            // 
            this.rbHeatPipe.AutoSize = true;
            this.rbHeatPipe.Location = new System.Drawing.Point(20, 74);
            this.rbHeatPipe.Name = "rbHeatPipe";
            this.rbHeatPipe.Size = new System.Drawing.Size(72, 17);
            this.rbHeatPipe.TabIndex = 2;
            this.rbHeatPipe.TabStop = true;
            this.rbHeatPipe.Text = "Heat Pipe";
            this.rbHeatPipe.UseVisualStyleBackColor = true;
            this.rbHeatPipe.CheckedChanged += new System.EventHandler(this.rbHeatPipe_CheckedChanged);
            // 
            // rbHeatWheel
            // 
            this.rbHeatWheel.AutoSize = true;
            this.rbHeatWheel.Location = new System.Drawing.Point(20, 51);
            this.rbHeatWheel.Name = "rbHeatWheel";
            this.rbHeatWheel.Size = new System.Drawing.Size(82, 17);
            this.rbHeatWheel.TabIndex = 1;
            this.rbHeatWheel.TabStop = true;
            this.rbHeatWheel.Text = "Heat Wheel";
            this.rbHeatWheel.UseVisualStyleBackColor = true;
            this.rbHeatWheel.CheckedChanged += new System.EventHandler(this.rbHeatWheel_CheckedChanged);
            // 
            // rbNoHR
            // 
            this.rbNoHR.AutoSize = true;
            this.rbNoHR.Location = new System.Drawing.Point(20, 28);
            this.rbNoHR.Name = "rbNoHR";
            this.rbNoHR.Size = new System.Drawing.Size(114, 17);
            this.rbNoHR.TabIndex = 0;
            this.rbNoHR.TabStop = true;
            this.rbNoHR.Text = "No Heat Recovery";
            this.rbNoHR.UseVisualStyleBackColor = true;
            this.rbNoHR.CheckedChanged += new System.EventHandler(this.rbNoHR_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(272, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 13);
            this.label2.TabIndex = 76;
            this.label2.Text = "Air-to-Air Heat Exchanger Data";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(206, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(194, 13);
            this.label3.TabIndex = 77;
            this.label3.Text = "Sensible Heat Exchanger Effectiveness";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(206, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 13);
            this.label4.TabIndex = 78;
            this.label4.Text = "Latent Heat Exchanger Effectiveness";
            // 
            // tbSensible
            // 
            this.tbSensible.Location = new System.Drawing.Point(406, 85);
            this.tbSensible.Name = "tbSensible";
            this.tbSensible.Size = new System.Drawing.Size(73, 20);
            this.tbSensible.TabIndex = 79;
            this.tbSensible.Validated += new System.EventHandler(this.FloatValidated1);
            this.tbSensible.Leave += new System.EventHandler(this.tbSensible_TextChanged);
            this.tbSensible.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating1);
            // 
            // tbLatent
            // 
            this.tbLatent.Location = new System.Drawing.Point(406, 113);
            this.tbLatent.Name = "tbLatent";
            this.tbLatent.Size = new System.Drawing.Size(73, 20);
            this.tbLatent.TabIndex = 80;
            this.tbLatent.Validated += new System.EventHandler(this.FloatValidated2);
            this.tbLatent.Leave += new System.EventHandler(this.tbLatent_TextChanged);
            this.tbLatent.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating2);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(367, 163);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 41);
            this.button2.TabIndex = 82;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(218, 163);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 42);
            this.button1.TabIndex = 81;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // HeatRecovery
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(495, 222);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbLatent);
            this.Controls.Add(this.tbSensible);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sname);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeatRecovery";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Heat Recovery";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox sname;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNoHR;
        private System.Windows.Forms.RadioButton rbPlate;
        private System.Windows.Forms.RadioButton rbRunAround;
        private System.Windows.Forms.RadioButton rbHeatPipe;
        private System.Windows.Forms.RadioButton rbHeatWheel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbSensible;
        private System.Windows.Forms.TextBox tbLatent;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
