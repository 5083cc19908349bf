using System;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
    {
    public partial class HeatPumpData : Form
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
        void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            this.sname = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbPower10 = new System.Windows.Forms.TextBox();
            this.tbCap10 = new System.Windows.Forms.TextBox();
            this.tbTemp10 = new System.Windows.Forms.TextBox();
            this.tbPower9 = new System.Windows.Forms.TextBox();
            this.tbCap9 = new System.Windows.Forms.TextBox();
            this.tbTemp9 = new System.Windows.Forms.TextBox();
            this.tbPower8 = new System.Windows.Forms.TextBox();
            this.tbCap8 = new System.Windows.Forms.TextBox();
            this.tbTemp8 = new System.Windows.Forms.TextBox();
            this.tbPower7 = new System.Windows.Forms.TextBox();
            this.tbCap7 = new System.Windows.Forms.TextBox();
            this.tbTemp7 = new System.Windows.Forms.TextBox();
            this.tbPower6 = new System.Windows.Forms.TextBox();
            this.tbCap6 = new System.Windows.Forms.TextBox();
            this.tbTemp6 = new System.Windows.Forms.TextBox();
            this.tbPower5 = new System.Windows.Forms.TextBox();
            this.tbCap5 = new System.Windows.Forms.TextBox();
            this.tbTemp5 = new System.Windows.Forms.TextBox();
            this.tbPower4 = new System.Windows.Forms.TextBox();
            this.tbCap4 = new System.Windows.Forms.TextBox();
            this.tbTemp4 = new System.Windows.Forms.TextBox();
            this.tbPower3 = new System.Windows.Forms.TextBox();
            this.tbCap3 = new System.Windows.Forms.TextBox();
            this.tbTemp3 = new System.Windows.Forms.TextBox();
            this.tbPower2 = new System.Windows.Forms.TextBox();
            this.tbCap2 = new System.Windows.Forms.TextBox();
            this.tbTemp2 = new System.Windows.Forms.TextBox();
            this.tbPower1 = new System.Windows.Forms.TextBox();
            this.tbCap1 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbTemp1 = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // sname
            // 
            this.sname.Location = new System.Drawing.Point(284, 22);
            this.sname.Name = "sname";
            this.sname.ReadOnly = true;
            this.sname.Size = new System.Drawing.Size(152, 20);
            this.sname.TabIndex = 167;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(193, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 166;
            this.label2.Text = "System Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(120, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 168;
            this.label1.Text = "Heat Pump Shutoff Temperature";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(309, 68);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(127, 20);
            this.textBox1.TabIndex = 169;
            this.textBox1.Validated += new System.EventHandler(this.FloatValidated1);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(120, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 13);
            this.label3.TabIndex = 170;
            this.label3.Text = "Number of Sets of Heat Pump Data";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(442, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 171;
            this.label4.Text = "F";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(309, 96);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(127, 21);
            this.comboBox1.TabIndex = 172;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Location = new System.Drawing.Point(11, 137);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(602, 342);
            this.panel1.TabIndex = 173;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(449, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Power Input (watts)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(299, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Capacity (Btu/hr)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(151, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Temperature (F)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(47, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Point #";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.004F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.66533F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.66533F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.66533F));
            this.tableLayoutPanel1.Controls.Add(this.tbPower10, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.tbCap10, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp10, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.tbPower9, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.tbCap9, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp9, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.tbPower8, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.tbCap8, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp8, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.tbPower7, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbCap7, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp7, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbPower6, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbCap6, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp6, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbPower5, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbCap5, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbPower4, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbCap4, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbPower3, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbCap3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbPower2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbCap2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbPower1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbCap1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label18, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label17, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbTemp1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 37);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(579, 280);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tbPower10
            // 
            this.tbPower10.Location = new System.Drawing.Point(426, 255);
            this.tbPower10.Name = "tbPower10";
            this.tbPower10.Size = new System.Drawing.Size(126, 20);
            this.tbPower10.TabIndex = 66;
            this.tbPower10.Validated += new System.EventHandler(this.FloatValidated31);
            this.tbPower10.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating31);
            // 
            // tbCap10
            // 
            this.tbCap10.Location = new System.Drawing.Point(272, 255);
            this.tbCap10.Name = "tbCap10";
            this.tbCap10.Size = new System.Drawing.Size(126, 20);
            this.tbCap10.TabIndex = 65;
            this.tbCap10.Validated += new System.EventHandler(this.FloatValidated21);
            this.tbCap10.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating21);
            // 
            // tbTemp10
            // 
            this.tbTemp10.Location = new System.Drawing.Point(118, 255);
            this.tbTemp10.Name = "tbTemp10";
            this.tbTemp10.Size = new System.Drawing.Size(126, 20);
            this.tbTemp10.TabIndex = 64;
            this.tbTemp10.Validated += new System.EventHandler(this.FloatValidated11);
            this.tbTemp10.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating11);
            // 
            // tbPower9
            // 
            this.tbPower9.Location = new System.Drawing.Point(426, 227);
            this.tbPower9.Name = "tbPower9";
            this.tbPower9.Size = new System.Drawing.Size(126, 20);
            this.tbPower9.TabIndex = 63;
            this.tbPower9.Validated += new System.EventHandler(this.FloatValidated30);
            this.tbPower9.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating30);
            // 
            // tbCap9
            // 
            this.tbCap9.Location = new System.Drawing.Point(272, 227);
            this.tbCap9.Name = "tbCap9";
            this.tbCap9.Size = new System.Drawing.Size(126, 20);
            this.tbCap9.TabIndex = 62;
            this.tbCap9.Validated += new System.EventHandler(this.FloatValidated20);
            this.tbCap9.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating20);
            // 
            // tbTemp9
            // 
            this.tbTemp9.Location = new System.Drawing.Point(118, 227);
            this.tbTemp9.Name = "tbTemp9";
            this.tbTemp9.Size = new System.Drawing.Size(126, 20);
            this.tbTemp9.TabIndex = 61;
            this.tbTemp9.Validated += new System.EventHandler(this.FloatValidated10);
            this.tbTemp9.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating10);
            // 
            // tbPower8
            // 
            this.tbPower8.Location = new System.Drawing.Point(426, 199);
            this.tbPower8.Name = "tbPower8";
            this.tbPower8.Size = new System.Drawing.Size(126, 20);
            this.tbPower8.TabIndex = 60;
            this.tbPower8.Validated += new System.EventHandler(this.FloatValidated29);
            this.tbPower8.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating29);
            // 
            // tbCap8
            // 
            this.tbCap8.Location = new System.Drawing.Point(272, 199);
            this.tbCap8.Name = "tbCap8";
            this.tbCap8.Size = new System.Drawing.Size(126, 20);
            this.tbCap8.TabIndex = 59;
            this.tbCap8.Validated += new System.EventHandler(this.FloatValidated19);
            this.tbCap8.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating19);
            // 
            // tbTemp8
            // 
            this.tbTemp8.Location = new System.Drawing.Point(118, 199);
            this.tbTemp8.Name = "tbTemp8";
            this.tbTemp8.Size = new System.Drawing.Size(126, 20);
            this.tbTemp8.TabIndex = 58;
            this.tbTemp8.Validated += new System.EventHandler(this.FloatValidated9);
            this.tbTemp8.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating9);
            // 
            // tbPower7
            // 
            this.tbPower7.Location = new System.Drawing.Point(426, 171);
            this.tbPower7.Name = "tbPower7";
            this.tbPower7.Size = new System.Drawing.Size(126, 20);
            this.tbPower7.TabIndex = 57;
            this.tbPower7.Validated += new System.EventHandler(this.FloatValidated28);
            this.tbPower7.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating28);
            // 
            // tbCap7
            // 
            this.tbCap7.Location = new System.Drawing.Point(272, 171);
            this.tbCap7.Name = "tbCap7";
            this.tbCap7.Size = new System.Drawing.Size(126, 20);
            this.tbCap7.TabIndex = 56;
            this.tbCap7.Validated += new System.EventHandler(this.FloatValidated18);
            this.tbCap7.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating18);
            // 
            // tbTemp7
            // 
            this.tbTemp7.Location = new System.Drawing.Point(118, 171);
            this.tbTemp7.Name = "tbTemp7";
            this.tbTemp7.Size = new System.Drawing.Size(126, 20);
            this.tbTemp7.TabIndex = 55;
            this.tbTemp7.Validated += new System.EventHandler(this.FloatValidated8);
            this.tbTemp7.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating8);
            // 
            // tbPower6
            // 
            this.tbPower6.Location = new System.Drawing.Point(426, 143);
            this.tbPower6.Name = "tbPower6";
            this.tbPower6.Size = new System.Drawing.Size(126, 20);
            this.tbPower6.TabIndex = 54;
            this.tbPower6.Validated += new System.EventHandler(this.FloatValidated27);
            this.tbPower6.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating27);
            // 
            // tbCap6
            // 
            this.tbCap6.Location = new System.Drawing.Point(272, 143);
            this.tbCap6.Name = "tbCap6";
            this.tbCap6.Size = new System.Drawing.Size(126, 20);
            this.tbCap6.TabIndex = 53;
            this.tbCap6.Validated += new System.EventHandler(this.FloatValidated17);
            this.tbCap6.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating17);
            // 
            // tbTemp6
            // 
            this.tbTemp6.Location = new System.Drawing.Point(118, 143);
            this.tbTemp6.Name = "tbTemp6";
            this.tbTemp6.Size = new System.Drawing.Size(126, 20);
            this.tbTemp6.TabIndex = 52;
            this.tbTemp6.Validated += new System.EventHandler(this.FloatValidated7);
            this.tbTemp6.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating7);
            // 
            // tbPower5
            // 
            this.tbPower5.Location = new System.Drawing.Point(426, 115);
            this.tbPower5.Name = "tbPower5";
            this.tbPower5.Size = new System.Drawing.Size(126, 20);
            this.tbPower5.TabIndex = 51;
            this.tbPower5.Validated += new System.EventHandler(this.FloatValidated26);
            this.tbPower5.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating26);
            // 
            // tbCap5
            // 
            this.tbCap5.Location = new System.Drawing.Point(272, 115);
            this.tbCap5.Name = "tbCap5";
            this.tbCap5.Size = new System.Drawing.Size(126, 20);
            this.tbCap5.TabIndex = 50;
            this.tbCap5.Validated += new System.EventHandler(this.FloatValidated16);
            this.tbCap5.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating16);
            // 
            // tbTemp5
            // 
            this.tbTemp5.Location = new System.Drawing.Point(118, 115);
            this.tbTemp5.Name = "tbTemp5";
            this.tbTemp5.Size = new System.Drawing.Size(126, 20);
            this.tbTemp5.TabIndex = 49;
            this.tbTemp5.Validated += new System.EventHandler(this.FloatValidated6);
            this.tbTemp5.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating6);
            // 
            // tbPower4
            // 
            this.tbPower4.Location = new System.Drawing.Point(426, 87);
            this.tbPower4.Name = "tbPower4";
            this.tbPower4.Size = new System.Drawing.Size(126, 20);
            this.tbPower4.TabIndex = 48;
            this.tbPower4.Validated += new System.EventHandler(this.FloatValidated25);
            this.tbPower4.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating25);
            // 
            // tbCap4
            // 
            this.tbCap4.Location = new System.Drawing.Point(272, 87);
            this.tbCap4.Name = "tbCap4";
            this.tbCap4.Size = new System.Drawing.Size(126, 20);
            this.tbCap4.TabIndex = 47;
            this.tbCap4.Validated += new System.EventHandler(this.FloatValidated15);
            this.tbCap4.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating15);
            // 
            // tbTemp4
            // 
            this.tbTemp4.Location = new System.Drawing.Point(118, 87);
            this.tbTemp4.Name = "tbTemp4";
            this.tbTemp4.Size = new System.Drawing.Size(126, 20);
            this.tbTemp4.TabIndex = 46;
            this.tbTemp4.Validated += new System.EventHandler(this.FloatValidated5);
            this.tbTemp4.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating5);
            // 
            // tbPower3
            // 
            this.tbPower3.Location = new System.Drawing.Point(426, 59);
            this.tbPower3.Name = "tbPower3";
            this.tbPower3.Size = new System.Drawing.Size(126, 20);
            this.tbPower3.TabIndex = 45;
            this.tbPower3.Validated += new System.EventHandler(this.FloatValidated24);
            this.tbPower3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating24);
            // 
            // tbCap3
            // 
            this.tbCap3.Location = new System.Drawing.Point(272, 59);
            this.tbCap3.Name = "tbCap3";
            this.tbCap3.Size = new System.Drawing.Size(126, 20);
            this.tbCap3.TabIndex = 44;
            this.tbCap3.Validated += new System.EventHandler(this.FloatValidated14);
            this.tbCap3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating14);
            // 
            // tbTemp3
            // 
            this.tbTemp3.Location = new System.Drawing.Point(118, 59);
            this.tbTemp3.Name = "tbTemp3";
            this.tbTemp3.Size = new System.Drawing.Size(126, 20);
            this.tbTemp3.TabIndex = 43;
            this.tbTemp3.Validated += new System.EventHandler(this.FloatValidated4);
            this.tbTemp3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating4);
            // 
            // tbPower2
            // 
            this.tbPower2.Location = new System.Drawing.Point(426, 31);
            this.tbPower2.Name = "tbPower2";
            this.tbPower2.Size = new System.Drawing.Size(126, 20);
            this.tbPower2.TabIndex = 42;
            this.tbPower2.Validated += new System.EventHandler(this.FloatValidated23);
            this.tbPower2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating23);
            // 
            // tbCap2
            // 
            this.tbCap2.Location = new System.Drawing.Point(272, 31);
            this.tbCap2.Name = "tbCap2";
            this.tbCap2.Size = new System.Drawing.Size(126, 20);
            this.tbCap2.TabIndex = 41;
            this.tbCap2.Validated += new System.EventHandler(this.FloatValidated13);
            this.tbCap2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating13);
            // 
            // tbTemp2
            // 
            this.tbTemp2.Location = new System.Drawing.Point(118, 31);
            this.tbTemp2.Name = "tbTemp2";
            this.tbTemp2.Size = new System.Drawing.Size(126, 20);
            this.tbTemp2.TabIndex = 40;
            this.tbTemp2.Validated += new System.EventHandler(this.FloatValidated3);
            this.tbTemp2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating3);
            // 
            // tbPower1
            // 
            this.tbPower1.Location = new System.Drawing.Point(426, 3);
            this.tbPower1.Name = "tbPower1";
            this.tbPower1.Size = new System.Drawing.Size(126, 20);
            this.tbPower1.TabIndex = 39;
            this.tbPower1.Validated += new System.EventHandler(this.FloatValidated22);
            this.tbPower1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating22);
            // 
            // tbCap1
            // 
            this.tbCap1.Location = new System.Drawing.Point(272, 3);
            this.tbCap1.Name = "tbCap1";
            this.tbCap1.Size = new System.Drawing.Size(126, 20);
            this.tbCap1.TabIndex = 38;
            this.tbCap1.Validated += new System.EventHandler(this.FloatValidated12);
            this.tbCap1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating12);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Location = new System.Drawing.Point(3, 252);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(109, 28);
            this.label18.TabIndex = 36;
            this.label18.Text = "10";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Location = new System.Drawing.Point(3, 224);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(109, 28);
            this.label17.TabIndex = 32;
            this.label17.Text = "9";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Location = new System.Drawing.Point(3, 196);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(109, 28);
            this.label16.TabIndex = 28;
            this.label16.Text = "8";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Location = new System.Drawing.Point(3, 168);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(109, 28);
            this.label15.TabIndex = 24;
            this.label15.Text = "7";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Location = new System.Drawing.Point(3, 140);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(109, 28);
            this.label14.TabIndex = 20;
            this.label14.Text = "6";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(3, 112);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(109, 28);
            this.label13.TabIndex = 16;
            this.label13.Text = "5";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(3, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(109, 28);
            this.label12.TabIndex = 12;
            this.label12.Text = "4";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(3, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(109, 28);
            this.label11.TabIndex = 8;
            this.label11.Text = "3";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 28);
            this.label9.TabIndex = 0;
            this.label9.Text = "1";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(3, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(109, 28);
            this.label10.TabIndex = 2;
            this.label10.Text = "2";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbTemp1
            // 
            this.tbTemp1.Location = new System.Drawing.Point(118, 3);
            this.tbTemp1.Name = "tbTemp1";
            this.tbTemp1.Size = new System.Drawing.Size(126, 20);
            this.tbTemp1.TabIndex = 37;
            this.tbTemp1.Validated += new System.EventHandler(this.FloatValidated2);
            this.tbTemp1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating2);
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(324, 500);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(88, 42);
            this.button4.TabIndex = 175;
            this.button4.Text = "Cancel";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button5.Location = new System.Drawing.Point(185, 500);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(95, 42);
            this.button5.TabIndex = 174;
            this.button5.Text = "OK";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // HeatPumpData
            // 
            this.AcceptButton = this.button5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.button4;
            this.ClientSize = new System.Drawing.Size(629, 554);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sname);
            this.Controls.Add(this.label2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeatPumpData";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Air to Air Heat Pump Data";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion

        private TextBox sname;
        private Label label2;
        private Label label1;
        private TextBox textBox1;
        private Label label3;
        private Label label4;
        private ComboBox comboBox1;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label6;
        private Label label5;
        private Label label8;
        private Label label7;
        private Label label9;
        private Button button4;
        private Button button5;
        private TextBox tbPower10;
        private TextBox tbCap10;
        private TextBox tbTemp10;
        private TextBox tbPower9;
        private TextBox tbCap9;
        private TextBox tbTemp9;
        private TextBox tbPower8;
        private TextBox tbCap8;
        private TextBox tbTemp8;
        private TextBox tbPower7;
        private TextBox tbCap7;
        private TextBox tbTemp7;
        private TextBox tbPower6;
        private TextBox tbCap6;
        private TextBox tbTemp6;
        private TextBox tbPower5;
        private TextBox tbCap5;
        private TextBox tbTemp5;
        private TextBox tbPower4;
        private TextBox tbCap4;
        private TextBox tbTemp4;
        private TextBox tbPower3;
        private TextBox tbCap3;
        private TextBox tbTemp3;
        private TextBox tbPower2;
        private TextBox tbCap2;
        private TextBox tbTemp2;
        private TextBox tbPower1;
        private TextBox tbCap1;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private TextBox tbTemp1;
        private ErrorProvider errorProvider1;
        }
    }
