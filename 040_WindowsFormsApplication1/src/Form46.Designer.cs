namespace WindowsFormsApplication1
{
    partial class Form46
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
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.userControl31 = new WindowsFormsApplication1.UserControl3();
            this.userControl21 = new WindowsFormsApplication1.UserControl2();
            this.userControl32 = new WindowsFormsApplication1.UserControl3();
            this.userControl22 = new WindowsFormsApplication1.UserControl2();
            this.userControl33 = new WindowsFormsApplication1.UserControl3();
            this.userControl23 = new WindowsFormsApplication1.UserControl2();
            this.userControl34 = new WindowsFormsApplication1.UserControl3();
            this.userControl24 = new WindowsFormsApplication1.UserControl2();
            this.userControl35 = new WindowsFormsApplication1.UserControl3();
            this.userControl25 = new WindowsFormsApplication1.UserControl2();
            this.userControl36 = new WindowsFormsApplication1.UserControl3();
            this.userControl26 = new WindowsFormsApplication1.UserControl2();
            this.userControl37 = new WindowsFormsApplication1.UserControl3();
            this.userControl27 = new WindowsFormsApplication1.UserControl2();
            this.userControl38 = new WindowsFormsApplication1.UserControl3();
            this.userControl28 = new WindowsFormsApplication1.UserControl2();
            this.userControl39 = new WindowsFormsApplication1.UserControl3();
            this.userControl29 = new WindowsFormsApplication1.UserControl2();
            this.userControl310 = new WindowsFormsApplication1.UserControl3();
            this.userControl210 = new WindowsFormsApplication1.UserControl2();
            this.userControl311 = new WindowsFormsApplication1.UserControl3();
            this.userControl211 = new WindowsFormsApplication1.UserControl2();
            this.userControl312 = new WindowsFormsApplication1.UserControl3();
            this.userControl212 = new WindowsFormsApplication1.UserControl2();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.SuspendLayout();
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(212, 726);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(88, 41);
            this.button10.TabIndex = 266;
            this.button10.Text = "OK";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button11.Location = new System.Drawing.Point(348, 726);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(88, 42);
            this.button11.TabIndex = 265;
            this.button11.Text = "Cancel";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.textBox14);
            this.panel3.Location = new System.Drawing.Point(191, 38);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(263, 37);
            this.panel3.TabIndex = 264;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(114, 13);
            this.label11.TabIndex = 58;
            this.label11.Text = "For the period through:";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(136, 6);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(117, 20);
            this.textBox14.TabIndex = 57;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(99, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 263;
            this.label4.Text = "Schedule Name:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(189, 12);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(327, 20);
            this.textBox2.TabIndex = 262;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Controls.Add(this.tabPage12);
            this.tabControl1.Location = new System.Drawing.Point(12, 112);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(630, 608);
            this.tabControl1.TabIndex = 261;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.userControl31);
            this.tabPage1.Controls.Add(this.userControl21);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(622, 579);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Schedule 1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave_1);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.userControl32);
            this.tabPage2.Controls.Add(this.userControl22);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(622, 579);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Schedule 2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Leave += new System.EventHandler(this.tabPage2_Leave);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.userControl33);
            this.tabPage3.Controls.Add(this.userControl23);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(622, 579);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Schedule 3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Leave += new System.EventHandler(this.tabPage3_Leave);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.userControl34);
            this.tabPage4.Controls.Add(this.userControl24);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(622, 579);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Schedule 4";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Leave += new System.EventHandler(this.tabPage4_Leave);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.userControl35);
            this.tabPage5.Controls.Add(this.userControl25);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(622, 579);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Schedule 5";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Leave += new System.EventHandler(this.tabPage5_Leave);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.userControl36);
            this.tabPage6.Controls.Add(this.userControl26);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(622, 579);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Schedule 6";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.tabPage6.Leave += new System.EventHandler(this.tabPage6_Leave);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.userControl37);
            this.tabPage7.Controls.Add(this.userControl27);
            this.tabPage7.Location = new System.Drawing.Point(4, 25);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(622, 579);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Schedule 7";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.tabPage7.Leave += new System.EventHandler(this.tabPage7_Leave);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.userControl38);
            this.tabPage8.Controls.Add(this.userControl28);
            this.tabPage8.Location = new System.Drawing.Point(4, 25);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(622, 579);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Schedule 8";
            this.tabPage8.UseVisualStyleBackColor = true;
            this.tabPage8.Leave += new System.EventHandler(this.tabPage8_Leave);
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.userControl39);
            this.tabPage9.Controls.Add(this.userControl29);
            this.tabPage9.Location = new System.Drawing.Point(4, 25);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(622, 579);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "Schedule 9";
            this.tabPage9.UseVisualStyleBackColor = true;
            this.tabPage9.Leave += new System.EventHandler(this.tabPage9_Leave);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.userControl310);
            this.tabPage10.Controls.Add(this.userControl210);
            this.tabPage10.Location = new System.Drawing.Point(4, 25);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(622, 579);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "Schedule 10";
            this.tabPage10.UseVisualStyleBackColor = true;
            this.tabPage10.Leave += new System.EventHandler(this.tabPage10_Leave);
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.userControl311);
            this.tabPage11.Controls.Add(this.userControl211);
            this.tabPage11.Location = new System.Drawing.Point(4, 25);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Size = new System.Drawing.Size(622, 579);
            this.tabPage11.TabIndex = 10;
            this.tabPage11.Text = "Schedule 11";
            this.tabPage11.UseVisualStyleBackColor = true;
            this.tabPage11.Leave += new System.EventHandler(this.tabPage11_Leave);
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.userControl312);
            this.tabPage12.Controls.Add(this.userControl212);
            this.tabPage12.Location = new System.Drawing.Point(4, 25);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(622, 579);
            this.tabPage12.TabIndex = 11;
            this.tabPage12.Text = "Schedule 12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(88, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Schedule Values are entered as:";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.textBox1.Location = new System.Drawing.Point(255, 81);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(277, 20);
            this.textBox1.TabIndex = 267;
            // 
            // userControl31
            // 
            this.userControl31.Location = new System.Drawing.Point(10, 178);
            this.userControl31.Name = "userControl31";
            this.userControl31.Size = new System.Drawing.Size(619, 397);
            this.userControl31.TabIndex = 1;
            this.userControl31.Leave += new System.EventHandler(this.userControl31_Leave);
            // 
            // userControl21
            // 
            this.userControl21.Location = new System.Drawing.Point(145, 6);
            this.userControl21.Name = "userControl21";
            this.userControl21.Size = new System.Drawing.Size(345, 181);
            this.userControl21.TabIndex = 0;
            this.userControl21.MouseLeave += new System.EventHandler(this.userControl21_Leave);
            this.userControl21.Leave += new System.EventHandler(this.userControl21_Leave);
            // 
            // userControl32
            // 
            this.userControl32.Location = new System.Drawing.Point(10, 178);
            this.userControl32.Name = "userControl32";
            this.userControl32.Size = new System.Drawing.Size(619, 397);
            this.userControl32.TabIndex = 3;
            this.userControl32.Leave += new System.EventHandler(this.userControl32_Leave);
            // 
            // userControl22
            // 
            this.userControl22.Location = new System.Drawing.Point(145, 6);
            this.userControl22.Name = "userControl22";
            this.userControl22.Size = new System.Drawing.Size(401, 181);
            this.userControl22.TabIndex = 2;
            this.userControl22.MouseLeave += new System.EventHandler(this.userControl22_Leave);
            this.userControl22.Leave += new System.EventHandler(this.userControl22_Leave);
            // 
            // userControl33
            // 
            this.userControl33.Location = new System.Drawing.Point(10, 178);
            this.userControl33.Name = "userControl33";
            this.userControl33.Size = new System.Drawing.Size(619, 397);
            this.userControl33.TabIndex = 3;
            this.userControl33.Leave += new System.EventHandler(this.userControl33_Leave);
            // 
            // userControl23
            // 
            this.userControl23.Location = new System.Drawing.Point(145, 6);
            this.userControl23.Name = "userControl23";
            this.userControl23.Size = new System.Drawing.Size(401, 181);
            this.userControl23.TabIndex = 2;
            this.userControl23.MouseLeave += new System.EventHandler(this.userControl23_Leave);
            this.userControl23.Leave += new System.EventHandler(this.userControl23_Leave);
            // 
            // userControl34
            // 
            this.userControl34.Location = new System.Drawing.Point(10, 178);
            this.userControl34.Name = "userControl34";
            this.userControl34.Size = new System.Drawing.Size(619, 397);
            this.userControl34.TabIndex = 3;
            this.userControl34.Leave += new System.EventHandler(this.userControl34_Leave);
            // 
            // userControl24
            // 
            this.userControl24.Location = new System.Drawing.Point(145, 6);
            this.userControl24.Name = "userControl24";
            this.userControl24.Size = new System.Drawing.Size(401, 181);
            this.userControl24.TabIndex = 2;
            this.userControl24.MouseLeave += new System.EventHandler(this.userControl24_Leave);
            this.userControl24.Leave += new System.EventHandler(this.userControl24_Leave);
            // 
            // userControl35
            // 
            this.userControl35.Location = new System.Drawing.Point(10, 178);
            this.userControl35.Name = "userControl35";
            this.userControl35.Size = new System.Drawing.Size(619, 397);
            this.userControl35.TabIndex = 3;
            this.userControl35.Leave += new System.EventHandler(this.userControl35_Leave);
            // 
            // userControl25
            // 
            this.userControl25.Location = new System.Drawing.Point(145, 6);
            this.userControl25.Name = "userControl25";
            this.userControl25.Size = new System.Drawing.Size(401, 181);
            this.userControl25.TabIndex = 2;
            this.userControl25.MouseLeave += new System.EventHandler(this.userControl25_Leave);
            this.userControl25.Leave += new System.EventHandler(this.userControl25_Leave);
            // 
            // userControl36
            // 
            this.userControl36.Location = new System.Drawing.Point(10, 178);
            this.userControl36.Name = "userControl36";
            this.userControl36.Size = new System.Drawing.Size(619, 397);
            this.userControl36.TabIndex = 3;
            this.userControl36.Leave += new System.EventHandler(this.userControl36_Leave);
            // 
            // userControl26
            // 
            this.userControl26.Location = new System.Drawing.Point(145, 6);
            this.userControl26.Name = "userControl26";
            this.userControl26.Size = new System.Drawing.Size(401, 181);
            this.userControl26.TabIndex = 2;
            this.userControl26.MouseLeave += new System.EventHandler(this.userControl26_Leave);
            this.userControl26.Leave += new System.EventHandler(this.userControl26_Leave);
            // 
            // userControl37
            // 
            this.userControl37.Location = new System.Drawing.Point(10, 178);
            this.userControl37.Name = "userControl37";
            this.userControl37.Size = new System.Drawing.Size(619, 397);
            this.userControl37.TabIndex = 3;
            this.userControl37.Leave += new System.EventHandler(this.userControl37_Leave);
            // 
            // userControl27
            // 
            this.userControl27.Location = new System.Drawing.Point(145, 6);
            this.userControl27.Name = "userControl27";
            this.userControl27.Size = new System.Drawing.Size(401, 181);
            this.userControl27.TabIndex = 2;
            this.userControl27.MouseLeave += new System.EventHandler(this.userControl27_Leave);
            this.userControl27.Leave += new System.EventHandler(this.userControl27_Leave);
            // 
            // userControl38
            // 
            this.userControl38.Location = new System.Drawing.Point(10, 178);
            this.userControl38.Name = "userControl38";
            this.userControl38.Size = new System.Drawing.Size(619, 397);
            this.userControl38.TabIndex = 3;
            this.userControl38.Leave += new System.EventHandler(this.userControl38_Leave);
            // 
            // userControl28
            // 
            this.userControl28.Location = new System.Drawing.Point(145, 6);
            this.userControl28.Name = "userControl28";
            this.userControl28.Size = new System.Drawing.Size(401, 181);
            this.userControl28.TabIndex = 2;
            this.userControl28.MouseLeave += new System.EventHandler(this.userControl28_Leave);
            this.userControl28.Leave += new System.EventHandler(this.userControl28_Leave);
            // 
            // userControl39
            // 
            this.userControl39.Location = new System.Drawing.Point(10, 178);
            this.userControl39.Name = "userControl39";
            this.userControl39.Size = new System.Drawing.Size(619, 397);
            this.userControl39.TabIndex = 3;
            this.userControl39.Leave += new System.EventHandler(this.userControl39_Leave);
            // 
            // userControl29
            // 
            this.userControl29.Location = new System.Drawing.Point(145, 6);
            this.userControl29.Name = "userControl29";
            this.userControl29.Size = new System.Drawing.Size(401, 181);
            this.userControl29.TabIndex = 2;
            this.userControl29.MouseLeave += new System.EventHandler(this.userControl29_Leave);
            this.userControl29.Leave += new System.EventHandler(this.userControl29_Leave);
            // 
            // userControl310
            // 
            this.userControl310.Location = new System.Drawing.Point(10, 178);
            this.userControl310.Name = "userControl310";
            this.userControl310.Size = new System.Drawing.Size(619, 397);
            this.userControl310.TabIndex = 3;
            this.userControl310.Leave += new System.EventHandler(this.userControl310_Leave);
            // 
            // userControl210
            // 
            this.userControl210.Location = new System.Drawing.Point(145, 6);
            this.userControl210.Name = "userControl210";
            this.userControl210.Size = new System.Drawing.Size(401, 181);
            this.userControl210.TabIndex = 2;
            this.userControl210.MouseLeave += new System.EventHandler(this.userControl210_Leave);
            this.userControl210.Leave += new System.EventHandler(this.userControl210_Leave);
            // 
            // userControl311
            // 
            this.userControl311.Location = new System.Drawing.Point(10, 178);
            this.userControl311.Name = "userControl311";
            this.userControl311.Size = new System.Drawing.Size(619, 397);
            this.userControl311.TabIndex = 3;
            this.userControl311.Leave += new System.EventHandler(this.userControl311_Leave);
            // 
            // userControl211
            // 
            this.userControl211.Location = new System.Drawing.Point(145, 6);
            this.userControl211.Name = "userControl211";
            this.userControl211.Size = new System.Drawing.Size(401, 181);
            this.userControl211.TabIndex = 2;
            this.userControl211.MouseLeave += new System.EventHandler(this.userControl211_Leave);
            this.userControl211.Leave += new System.EventHandler(this.userControl211_Leave);
            // 
            // userControl312
            // 
            this.userControl312.Location = new System.Drawing.Point(10, 178);
            this.userControl312.Name = "userControl312";
            this.userControl312.Size = new System.Drawing.Size(619, 397);
            this.userControl312.TabIndex = 3;
            this.userControl312.Leave += new System.EventHandler(this.userControl312_Leave);
            // 
            // userControl212
            // 
            this.userControl212.Location = new System.Drawing.Point(145, 6);
            this.userControl212.Name = "userControl212";
            this.userControl212.Size = new System.Drawing.Size(401, 181);
            this.userControl212.TabIndex = 2;
            this.userControl212.Leave += new System.EventHandler(this.userControl212_Leave);
            // 
            // Form46
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(658, 462);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.tabControl1);
            this.Name = "Form46";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Daily/Hourly Schedule";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private UserControl3 userControl31;
        private UserControl2 userControl21;
        private System.Windows.Forms.TabPage tabPage2;
        private UserControl2 userControl22;
        private System.Windows.Forms.TabPage tabPage3;
        private UserControl2 userControl23;
        private System.Windows.Forms.TabPage tabPage4;
        private UserControl2 userControl24;
        private System.Windows.Forms.TabPage tabPage5;
        private UserControl2 userControl25;
        private System.Windows.Forms.TabPage tabPage6;
        private UserControl2 userControl26;
        private System.Windows.Forms.TabPage tabPage7;
        private UserControl2 userControl27;
        private System.Windows.Forms.TabPage tabPage8;
        private UserControl2 userControl28;
        private System.Windows.Forms.TabPage tabPage9;
        private UserControl2 userControl29;
        private System.Windows.Forms.TabPage tabPage10;
        private UserControl2 userControl210;
        private System.Windows.Forms.TabPage tabPage11;
        private UserControl2 userControl211;
        private System.Windows.Forms.TabPage tabPage12;
        private UserControl2 userControl212;
        private UserControl3 userControl32;
        private UserControl3 userControl33;
        private UserControl3 userControl34;
        private UserControl3 userControl35;
        private UserControl3 userControl36;
        private UserControl3 userControl37;
        private UserControl3 userControl38;
        private UserControl3 userControl39;
        private UserControl3 userControl310;
        private UserControl3 userControl311;
        private UserControl3 userControl312;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
