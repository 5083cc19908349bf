namespace WindowsFormsApplication1
{
    partial class ManuMini : System.Windows.Forms.Form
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
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.gv1_ck = new System.Windows.Forms.CheckBox();
            this.gv2_ck = new System.Windows.Forms.CheckBox();
            this.gv3_ck = new System.Windows.Forms.CheckBox();
            this.gv4_ck = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.gvall_ck = new System.Windows.Forms.CheckBox();
            this.diplay1_nudum = new System.Windows.Forms.CheckBox();
            this.diplay2_nunum = new System.Windows.Forms.CheckBox();
            this.button_tableinput1 = new System.Windows.Forms.Button();
            this.button_tableinput2 = new System.Windows.Forms.Button();
            this.button_tableinput3 = new System.Windows.Forms.Button();
            this.button_tableinput4 = new System.Windows.Forms.Button();
            this.button_tableoutput1 = new System.Windows.Forms.Button();
            this.button_tableoutput2 = new System.Windows.Forms.Button();
            this.button_tableoutput3 = new System.Windows.Forms.Button();
            this.button_tableoutput4 = new System.Windows.Forms.Button();
            this.loaddata_ck = new System.Windows.Forms.CheckBox();
            this.tableData_ck = new System.Windows.Forms.CheckBox();
            this.debug_ck = new System.Windows.Forms.CheckBox();
            this.noconvert_ck = new System.Windows.Forms.CheckBox();
            this.timeVariation_ck = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.busyCart_ck = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(272, 243);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(90, 16);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "制御表表示";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(28, 386);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(237, 29);
            this.button2.TabIndex = 7;
            this.button2.Text = "終了（閉じて終了するとき押してちょうだい）";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // gv1_ck
            // 
            this.gv1_ck.AutoSize = true;
            this.gv1_ck.Location = new System.Drawing.Point(49, 21);
            this.gv1_ck.Name = "gv1_ck";
            this.gv1_ck.Size = new System.Drawing.Size(66, 16);
            this.gv1_ck.TabIndex = 8;
            this.gv1_ck.Text = "グラフ1";
            this.gv1_ck.UseVisualStyleBackColor = true;
            // 
            // gv2_ck
            // 
            this.gv2_ck.AutoSize = true;
            this.gv2_ck.Location = new System.Drawing.Point(49, 40);
            this.gv2_ck.Name = "gv2_ck";
            this.gv2_ck.Size = new System.Drawing.Size(66, 16);
            this.gv2_ck.TabIndex = 9;
            this.gv2_ck.Text = "グラフ2";
            this.gv2_ck.UseVisualStyleBackColor = true;
            // 
            // gv3_ck
            // 
            this.gv3_ck.AutoSize = true;
            this.gv3_ck.Location = new System.Drawing.Point(49, 60);
            this.gv3_ck.Name = "gv3_ck";
            this.gv3_ck.Size = new System.Drawing.Size(66, 16);
            this.gv3_ck.TabIndex = 10;
            this.gv3_ck.Text = "グラフ3";
            this.gv3_ck.UseVisualStyleBackColor = true;
            // 
            // gv4_ck
            // 
            this.gv4_ck.AutoSize = true;
            this.gv4_ck.Location = new System.Drawing.Point(49, 80);
            this.gv4_ck.Name = "gv4_ck";
            this.gv4_ck.Size = new System.Drawing.Size(66, 16);
            this.gv4_ck.TabIndex = 11;
            this.gv4_ck.Text = "グラフ4";
            this.gv4_ck.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(121, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(143, 19);
            this.textBox1.TabIndex = 12;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(121, 38);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(143, 19);
            this.textBox2.TabIndex = 13;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(121, 58);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(143, 19);
            this.textBox3.TabIndex = 14;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(121, 78);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(143, 19);
            this.textBox4.TabIndex = 15;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(12, 100);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(162, 16);
            this.checkBox5.TabIndex = 16;
            this.checkBox5.Text = "制御器(対象zoneに明示してちょ)";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // gvall_ck
            // 
            this.gvall_ck.AutoSize = true;
            this.gvall_ck.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.gvall_ck.Image = global::WindowsFormsApplication1.Properties.Resources.A;
            this.gvall_ck.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.gvall_ck.Location = new System.Drawing.Point(321, 21);
            this.gvall_ck.Name = "gvall_ck";
            this.gvall_ck.Size = new System.Drawing.Size(44, 71);
            this.gvall_ck.TabIndex = 17;
            this.gvall_ck.UseVisualStyleBackColor = true;
            // 
            // diplay1_nudum
            // 
            this.diplay1_nudum.AutoSize = true;
            this.diplay1_nudum.Location = new System.Drawing.Point(275, 264);
            this.diplay1_nudum.Name = "diplay1_nudum";
            this.diplay1_nudum.Size = new System.Drawing.Size(109, 16);
            this.diplay1_nudum.TabIndex = 18;
            this.diplay1_nudum.Text = "対象変数打ち出し";
            this.diplay1_nudum.UseVisualStyleBackColor = true;
            // 
            // diplay2_nunum
            // 
            this.diplay2_nunum.AutoSize = true;
            this.diplay2_nunum.Location = new System.Drawing.Point(275, 286);
            this.diplay2_nunum.Name = "diplay2_nunum";
            this.diplay2_nunum.Size = new System.Drawing.Size(150, 16);
            this.diplay2_nunum.TabIndex = 19;
            this.diplay2_nunum.Text = "転記データ空打ち（表表示）";
            this.diplay2_nunum.UseVisualStyleBackColor = true;
            // 
            // button_tableinput1
            // 
            this.button_tableinput1.Location = new System.Drawing.Point(180, 140);
            this.button_tableinput1.Name = "button_tableinput1";
            this.button_tableinput1.Size = new System.Drawing.Size(75, 23);
            this.button_tableinput1.TabIndex = 20;
            this.button_tableinput1.Text = "表入力1";
            this.button_tableinput1.UseVisualStyleBackColor = true;
            // 
            // button_tableinput2
            // 
            this.button_tableinput2.Location = new System.Drawing.Point(180, 170);
            this.button_tableinput2.Name = "button_tableinput2";
            this.button_tableinput2.Size = new System.Drawing.Size(75, 23);
            this.button_tableinput2.TabIndex = 21;
            this.button_tableinput2.Text = "表入力2";
            this.button_tableinput2.UseVisualStyleBackColor = true;
            // 
            // button_tableinput3
            // 
            this.button_tableinput3.Location = new System.Drawing.Point(180, 200);
            this.button_tableinput3.Name = "button_tableinput3";
            this.button_tableinput3.Size = new System.Drawing.Size(75, 23);
            this.button_tableinput3.TabIndex = 22;
            this.button_tableinput3.Text = "表入力3";
            this.button_tableinput3.UseVisualStyleBackColor = true;
            // 
            // button_tableinput4
            // 
            this.button_tableinput4.Location = new System.Drawing.Point(180, 230);
            this.button_tableinput4.Name = "button_tableinput4";
            this.button_tableinput4.Size = new System.Drawing.Size(75, 23);
            this.button_tableinput4.TabIndex = 23;
            this.button_tableinput4.Text = "表入力4";
            this.button_tableinput4.UseVisualStyleBackColor = true;
            // 
            // button_tableoutput1
            // 
            this.button_tableoutput1.Location = new System.Drawing.Point(261, 140);
            this.button_tableoutput1.Name = "button_tableoutput1";
            this.button_tableoutput1.Size = new System.Drawing.Size(75, 23);
            this.button_tableoutput1.TabIndex = 24;
            this.button_tableoutput1.Text = "表出力1";
            this.button_tableoutput1.UseVisualStyleBackColor = true;
            // 
            // button_tableoutput2
            // 
            this.button_tableoutput2.Location = new System.Drawing.Point(261, 170);
            this.button_tableoutput2.Name = "button_tableoutput2";
            this.button_tableoutput2.Size = new System.Drawing.Size(75, 23);
            this.button_tableoutput2.TabIndex = 25;
            this.button_tableoutput2.Text = "表出力2";
            this.button_tableoutput2.UseVisualStyleBackColor = true;
            // 
            // button_tableoutput3
            // 
            this.button_tableoutput3.Location = new System.Drawing.Point(261, 200);
            this.button_tableoutput3.Name = "button_tableoutput3";
            this.button_tableoutput3.Size = new System.Drawing.Size(75, 23);
            this.button_tableoutput3.TabIndex = 26;
            this.button_tableoutput3.Text = "表出力3";
            this.button_tableoutput3.UseVisualStyleBackColor = true;
            // 
            // button_tableoutput4
            // 
            this.button_tableoutput4.Location = new System.Drawing.Point(261, 230);
            this.button_tableoutput4.Name = "button_tableoutput4";
            this.button_tableoutput4.Size = new System.Drawing.Size(75, 23);
            this.button_tableoutput4.TabIndex = 27;
            this.button_tableoutput4.Text = "表出力4";
            this.button_tableoutput4.UseVisualStyleBackColor = true;
            // 
            // loaddata_ck
            // 
            this.loaddata_ck.AutoSize = true;
            this.loaddata_ck.Location = new System.Drawing.Point(12, 118);
            this.loaddata_ck.Name = "loaddata_ck";
            this.loaddata_ck.Size = new System.Drawing.Size(119, 16);
            this.loaddata_ck.TabIndex = 33;
            this.loaddata_ck.Text = "負荷データ(RB等)";
            this.loaddata_ck.UseVisualStyleBackColor = true;
            // 
            // tableData_ck
            // 
            this.tableData_ck.AutoSize = true;
            this.tableData_ck.Location = new System.Drawing.Point(101, 145);
            this.tableData_ck.Name = "tableData_ck";
            this.tableData_ck.Size = new System.Drawing.Size(73, 16);
            this.tableData_ck.TabIndex = 36;
            this.tableData_ck.Text = "tableData";
            this.tableData_ck.UseVisualStyleBackColor = true;
            // 
            // debug_ck
            // 
            this.debug_ck.AutoSize = true;
            this.debug_ck.Location = new System.Drawing.Point(275, 308);
            this.debug_ck.Name = "debug_ck";
            this.debug_ck.Size = new System.Drawing.Size(55, 16);
            this.debug_ck.TabIndex = 37;
            this.debug_ck.Text = "debug";
            this.debug_ck.UseVisualStyleBackColor = true;
            // 
            // noconvert_ck
            // 
            this.noconvert_ck.AutoSize = true;
            this.noconvert_ck.Location = new System.Drawing.Point(275, 330);
            this.noconvert_ck.Name = "noconvert_ck";
            this.noconvert_ck.Size = new System.Drawing.Size(81, 16);
            this.noconvert_ck.TabIndex = 38;
            this.noconvert_ck.Text = "転記しない";
            this.noconvert_ck.UseVisualStyleBackColor = true;
            // 
            // timeVariation_ck
            // 
            this.timeVariation_ck.AutoSize = true;
            this.timeVariation_ck.Location = new System.Drawing.Point(12, 166);
            this.timeVariation_ck.Name = "timeVariation_ck";
            this.timeVariation_ck.Size = new System.Drawing.Size(132, 16);
            this.timeVariation_ck.TabIndex = 39;
            this.timeVariation_ck.Text = "TimeVariation(対象wd)";
            this.timeVariation_ck.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.busyCart_ck);
            this.groupBox1.Location = new System.Drawing.Point(263, 320);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(157, 63);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "屋上集計システム";
            // 
            // busyCart_ck
            // 
            this.busyCart_ck.AutoSize = true;
            this.busyCart_ck.Location = new System.Drawing.Point(12, 20);
            this.busyCart_ck.Name = "busyCart_ck";
            this.busyCart_ck.Size = new System.Drawing.Size(115, 16);
            this.busyCart_ck.TabIndex = 48;
            this.busyCart_ck.Text = "BusyCartDataInput";
            this.busyCart_ck.UseVisualStyleBackColor = true;
            // 
            // Menu
            // 
            this.ClientSize = new System.Drawing.Size(405, 422);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.timeVariation_ck);
            this.Controls.Add(this.noconvert_ck);
            this.Controls.Add(this.debug_ck);
            this.Controls.Add(this.tableData_ck);
            this.Controls.Add(this.loaddata_ck);
            this.Controls.Add(this.button_tableoutput4);
            this.Controls.Add(this.button_tableoutput3);
            this.Controls.Add(this.button_tableoutput2);
            this.Controls.Add(this.button_tableoutput1);
            this.Controls.Add(this.button_tableinput4);
            this.Controls.Add(this.button_tableinput3);
            this.Controls.Add(this.button_tableinput2);
            this.Controls.Add(this.button_tableinput1);
            this.Controls.Add(this.diplay2_nunum);
            this.Controls.Add(this.diplay1_nudum);
            this.Controls.Add(this.gvall_ck);
            this.Controls.Add(this.checkBox5);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.gv4_ck);
            this.Controls.Add(this.gv3_ck);
            this.Controls.Add(this.gv2_ck);
            this.Controls.Add(this.gv1_ck);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.checkBox4);
            this.Name = "Menu";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Button button2;
        public System.Windows.Forms.CheckBox gv1_ck;
        public System.Windows.Forms.CheckBox gv2_ck;
        public System.Windows.Forms.CheckBox gv3_ck;
        public System.Windows.Forms.CheckBox gv4_ck;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.TextBox textBox4;
        public System.Windows.Forms.CheckBox checkBox5;
        public System.Windows.Forms.CheckBox gvall_ck;
        private System.Windows.Forms.CheckBox diplay1_nudum;
        private System.Windows.Forms.CheckBox diplay2_nunum;
        private System.Windows.Forms.Button button_tableinput1;
        private System.Windows.Forms.Button button_tableinput2;
        private System.Windows.Forms.Button button_tableinput3;
        private System.Windows.Forms.Button button_tableinput4;
        private System.Windows.Forms.Button button_tableoutput1;
        private System.Windows.Forms.Button button_tableoutput2;
        private System.Windows.Forms.Button button_tableoutput3;
        private System.Windows.Forms.Button button_tableoutput4;
        public System.Windows.Forms.CheckBox loaddata_ck;
        public System.Windows.Forms.CheckBox tableData_ck;
        public System.Windows.Forms.CheckBox debug_ck;
        public System.Windows.Forms.CheckBox noconvert_ck;
        public System.Windows.Forms.CheckBox timeVariation_ck;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.CheckBox busyCart_ck;
    }
}
