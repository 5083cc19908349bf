/*
 * A dialog for choosing a terminal reheat type: 1 None, 2 Electric, 3 the button labelled Hot
 * Water. Setdata shows any other value as None, but reheattype keeps the raw value until a button
 * is pressed. For example, after Setdata(0) and Next, GetData returns 1. Both buttons store the
 * selection; forward records which button was used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	public class Form119 : Form
	{
		private IContainer components;

		private Button button1;

		private Button button4;

		private GroupBox groupBox1;

		private RadioButton radioButton1;

		private RadioButton rbGas;

		private RadioButton rbElectric;

		private int reheattype;

		public bool forward;

		public Form119()
		{
			InitializeComponent();
		}

		public void Setdata(int inrhtype)
		{
			forward = true;
			reheattype = inrhtype;
			if (reheattype == 1)
			{
				radioButton1.Checked = true;
			}
			else if (reheattype == 2)
			{
				rbElectric.Checked = true;
			}
			else if (reheattype == 3)
			{
				rbGas.Checked = true;
			}
			else
			{
				radioButton1.Checked = true;
			}
		}

		public int GetData()
		{
			return reheattype;
		}

		private void interfacetodata()
		{
			if (radioButton1.Checked)
			{
				reheattype = 1;
			}
			else if (rbElectric.Checked)
			{
				reheattype = 2;
			}
			else if (rbGas.Checked)
			{
				reheattype = 3;
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			forward = true;
			interfacetodata();
			Close();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			forward = false;
			interfacetodata();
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
			button1 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			radioButton1 = new System.Windows.Forms.RadioButton();
			rbGas = new System.Windows.Forms.RadioButton();
			rbElectric = new System.Windows.Forms.RadioButton();
			groupBox1.SuspendLayout();
			SuspendLayout();
			button1.Location = new System.Drawing.Point(12, 123);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(116, 46);
			button1.TabIndex = 329;
			button1.Text = "<- Back";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			button4.Location = new System.Drawing.Point(147, 123);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(116, 46);
			button4.TabIndex = 328;
			button4.Text = "Next ->";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(button4_Click);
			groupBox1.Controls.Add(radioButton1);
			groupBox1.Controls.Add(rbGas);
			groupBox1.Controls.Add(rbElectric);
			groupBox1.Location = new System.Drawing.Point(72, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(137, 105);
			groupBox1.TabIndex = 327;
			groupBox1.TabStop = false;
			groupBox1.Text = "Available Coil Types";
			radioButton1.AutoSize = true;
			radioButton1.Location = new System.Drawing.Point(29, 28);
			radioButton1.Name = "radioButton1";
			radioButton1.Size = new System.Drawing.Size(51, 17);
			radioButton1.TabIndex = 4;
			radioButton1.TabStop = true;
			radioButton1.Text = "None";
			radioButton1.UseVisualStyleBackColor = true;
			rbGas.AutoSize = true;
			rbGas.Location = new System.Drawing.Point(29, 74);
			rbGas.Name = "rbGas";
			rbGas.Size = new System.Drawing.Size(74, 17);
			rbGas.TabIndex = 1;
			rbGas.TabStop = true;
			rbGas.Text = "Hot Water";
			rbGas.UseVisualStyleBackColor = true;
			rbElectric.AutoSize = true;
			rbElectric.Location = new System.Drawing.Point(29, 51);
			rbElectric.Name = "rbElectric";
			rbElectric.Size = new System.Drawing.Size(60, 17);
			rbElectric.TabIndex = 0;
			rbElectric.TabStop = true;
			rbElectric.Text = "Electric";
			rbElectric.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(276, 178);
			base.Controls.Add(button1);
			base.Controls.Add(button4);
			base.Controls.Add(groupBox1);
			base.Name = "Form119";
			Text = "Terminal Reheat";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
