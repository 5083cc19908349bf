using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
	public class Form79 : Form
	{
		private int nzones;

		private int currentzone;

		private bool firsttimethrough;

		public bool forward;

		private templaterhcoil[] rhcoil = new templaterhcoil[100];

		private ReadInCompactSchedulesClass thercsc = new ReadInCompactSchedulesClass();

		private IContainer components;

		private Label label1;

		private ComboBox comboBox1;

		private TextBox textBox18;

		private Button button2;

		private Label label2;

		private Label label3;

		private ComboBox comboBox2;

		private Label label4;

		private ComboBox comboBox3;

		private Button button1;

		private Button button4;

		public Form79()
		{
			InitializeComponent();
		}

		public void SetData(templaterhcoil[] input, int innzones)
		{
			firsttimethrough = true;
			nzones = innzones;
			for (int i = 0; i < nzones; i++)
			{
				rhcoil[i] = new templaterhcoil();
				rhcoil[i].zonename = input[i].zonename;
				rhcoil[i].rhdamper = input[i].rhdamper;
				rhcoil[i].rhschedule = input[i].rhschedule;
				rhcoil[i].rhtype = input[i].rhtype;
			}
			forward = false;
			setupcombo1();
			setupcombo2();
			thercsc.readinschedules("Schedules.idf");
			setupcombo3();
			comboBox3.SelectedIndex = 0;
			currentzone = 0;
			DatatoInterface();
			firsttimethrough = false;
		}

		public templaterhcoil[] GetData()
		{
			return rhcoil;
		}

		private void setupcombo3()
		{
			for (int i = 0; i < nzones; i++)
			{
				comboBox3.Items.Add(rhcoil[i].zonename);
			}
		}

		private void setupcombo1()
		{
			comboBox1.Items.Add("None");
			comboBox1.Items.Add("Electric");
			comboBox1.Items.Add("Hot Water");
		}

		private void setupcombo2()
		{
			comboBox2.Items.Add("Reverse");
			comboBox2.Items.Add("Normal");
		}

		private void DatatoInterface()
		{
			if (rhcoil[currentzone].rhtype <= 0)
			{
				comboBox1.SelectedIndex = -1;
			}
			else if (rhcoil[currentzone].rhtype > 0)
			{
				comboBox1.SelectedIndex = rhcoil[currentzone].rhtype - 1;
			}
			textBox18.Text = rhcoil[currentzone].rhschedule;
			if (rhcoil[currentzone].rhdamper <= 0)
			{
				comboBox2.SelectedIndex = -1;
			}
			else if (rhcoil[currentzone].rhdamper > 0)
			{
				comboBox2.SelectedIndex = rhcoil[currentzone].rhdamper - 1;
			}
		}

		private void InterfacetoData()
		{
			if (comboBox1.SelectedIndex < 0)
			{
				rhcoil[currentzone].rhtype = -1;
			}
			else
			{
				rhcoil[currentzone].rhtype = comboBox1.SelectedIndex + 1;
			}
			rhcoil[currentzone].rhschedule = textBox18.Text;
			if (comboBox2.SelectedIndex < 0)
			{
				rhcoil[currentzone].rhdamper = -1;
			}
			else
			{
				rhcoil[currentzone].rhdamper = comboBox2.SelectedIndex + 1;
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			string itemname = "Reheat Coil Availability; 1 is on , 0 is off";
			Form19 form = new Form19();
			form.SetData(thercsc.Schedules, thercsc.nschedules, thercsc.typelimits, thercsc.nlimits, true, 1.0, textBox18.Text, 0, itemname);
			form.ShowDialog();
			if (form.OKtoggle)
			{
				EPcompactschedule ePcompactschedule = new EPcompactschedule();
				ePcompactschedule = form.get1schedule();
				rhcoil[currentzone].rhschedule = ePcompactschedule.name;
				textBox18.Text = ePcompactschedule.name;
				thercsc.nschedules = form.getdata3();
				thercsc.Schedules = form.getdata1();
				thercsc.typelimits = form.getdata2();
				thercsc.nlimits = form.getdata4();
				using (StreamWriter streamWriter = File.CreateText("Schedules.idf"))
				{
					for (int i = 0; i < thercsc.nlimits; i++)
					{
						thercsc.typelimits[i].writeout(streamWriter);
						streamWriter.WriteLine();
					}
					for (int j = 0; j < thercsc.nschedules; j++)
					{
						thercsc.Schedules[j].writeout(streamWriter);
						streamWriter.WriteLine();
					}
				}
			}
		}

		private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!firsttimethrough)
			{
				InterfacetoData();
				currentzone = comboBox3.SelectedIndex;
				DatatoInterface();
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			forward = false;
			InterfacetoData();
			Close();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			forward = true;
			InterfacetoData();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			comboBox1 = new System.Windows.Forms.ComboBox();
			textBox18 = new System.Windows.Forms.TextBox();
			button2 = new System.Windows.Forms.Button();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			comboBox2 = new System.Windows.Forms.ComboBox();
			label4 = new System.Windows.Forms.Label();
			comboBox3 = new System.Windows.Forms.ComboBox();
			button1 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(15, 52);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(89, 13);
			label1.TabIndex = 0;
			label1.Text = "Reheat Coil Type";
			comboBox1.FormattingEnabled = true;
			comboBox1.Location = new System.Drawing.Point(183, 49);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new System.Drawing.Size(150, 21);
			comboBox1.TabIndex = 1;
			textBox18.Location = new System.Drawing.Point(183, 76);
			textBox18.Name = "textBox18";
			textBox18.Size = new System.Drawing.Size(150, 20);
			textBox18.TabIndex = 109;
			button2.Location = new System.Drawing.Point(339, 75);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(96, 20);
			button2.TabIndex = 108;
			button2.Text = "Select Schedule";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(this.button2_Click);
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(15, 79);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(162, 13);
			label2.TabIndex = 107;
			label2.Text = "Reheat Coil Availability Schedule";
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(15, 105);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(117, 13);
			label3.TabIndex = 110;
			label3.Text = "Heating Damper Action";
			comboBox2.FormattingEnabled = true;
			comboBox2.Location = new System.Drawing.Point(183, 102);
			comboBox2.Name = "comboBox2";
			comboBox2.Size = new System.Drawing.Size(150, 21);
			comboBox2.TabIndex = 111;
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(99, 15);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(78, 13);
			label4.TabIndex = 311;
			label4.Text = "Attached Zone";
			comboBox3.FormattingEnabled = true;
			comboBox3.Location = new System.Drawing.Point(200, 12);
			comboBox3.Name = "comboBox3";
			comboBox3.Size = new System.Drawing.Size(121, 21);
			comboBox3.TabIndex = 310;
			comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
			button1.Location = new System.Drawing.Point(192, 134);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(116, 46);
			button1.TabIndex = 324;
			button1.Text = "<- Back";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(this.button1_Click);
			button4.Location = new System.Drawing.Point(314, 134);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(116, 46);
			button4.TabIndex = 323;
			button4.Text = "Next ->";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(this.button4_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(442, 192);
			base.ControlBox = false;
			base.Controls.Add(button1);
			base.Controls.Add(button4);
			base.Controls.Add(label4);
			base.Controls.Add(comboBox3);
			base.Controls.Add(comboBox2);
			base.Controls.Add(label3);
			base.Controls.Add(textBox18);
			base.Controls.Add(button2);
			base.Controls.Add(label2);
			base.Controls.Add(comboBox1);
			base.Controls.Add(label1);
			base.Name = "Form79";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Reheat Coil";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
