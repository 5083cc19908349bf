/*
 * A dialog for choosing a heating coil type: None, Electric or Gas. SetData copies five fields of
 * the given templatehc into the form's own coil and shows coiltype as a radio choice (0 None, 1
 * Electric, 2 Gas). Both Back and Next write the selection into coiltype before closing; they
 * differ only in forward. The caller reads the result with GetData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
	public class Form118 : Form
	{
		private IContainer components;

		private Button button1;

		private Button button4;

		private GroupBox groupBox1;

		private RadioButton radioButton1;

		private RadioButton rbGas;

		private RadioButton rbElectric;

		private bool si;

		private bool autosize;

		private templatehc coil;

		public bool forward;

		public Form118()
		{
			InitializeComponent();
			// Edits go into this separate object, so the caller's input object is not changed by
			// the form.
			coil = new templatehc();
		}

		public void SetData(templatehc input, bool insi, bool inautosize, string windowtext)
		{
			Text = windowtext;
			coil.coilschedule = input.coilschedule;
			coil.coiltype = input.coiltype;
			coil.gasheateff = input.gasheateff;
			coil.hcoilcapacity = input.hcoilcapacity;
			coil.maxoadb = input.maxoadb;
			si = insi;
			autosize = inautosize;
			forward = false;
			DatatoInterface();
		}

		public templatehc GetData()
		{
			return coil;
		}

		/// <summary>
		/// Any other coiltype leaves every radio unchecked, and InterfacetoData then keeps that
		/// value unchanged.
		/// </summary>
		private void DatatoInterface()
		{
			if (coil.coiltype == 0)
			{
				radioButton1.Checked = true;
			}
			else if (coil.coiltype == 1)
			{
				rbElectric.Checked = true;
			}
			else if (coil.coiltype == 2)
			{
				rbGas.Checked = true;
			}
		}

		private void InterfacetoData()
		{
			if (radioButton1.Checked)
			{
				coil.coiltype = 0;
			}
			else if (rbElectric.Checked)
			{
				coil.coiltype = 1;
			}
			else if (rbGas.Checked)
			{
				coil.coiltype = 2;
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			forward = true;
			InterfacetoData();
			Close();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			forward = false;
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
			button1 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			radioButton1 = new System.Windows.Forms.RadioButton();
			rbGas = new System.Windows.Forms.RadioButton();
			rbElectric = new System.Windows.Forms.RadioButton();
			groupBox1.SuspendLayout();
			SuspendLayout();
			button1.Location = new System.Drawing.Point(10, 156);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(116, 46);
			button1.TabIndex = 326;
			button1.Text = "<- Back";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			button4.Location = new System.Drawing.Point(145, 156);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(116, 46);
			button4.TabIndex = 325;
			button4.Text = "Next ->";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(button4_Click);
			groupBox1.Controls.Add(radioButton1);
			groupBox1.Controls.Add(rbGas);
			groupBox1.Controls.Add(rbElectric);
			groupBox1.Location = new System.Drawing.Point(70, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(137, 138);
			groupBox1.TabIndex = 321;
			groupBox1.TabStop = false;
			groupBox1.Text = "Available Coil Types";
			radioButton1.AutoSize = true;
			radioButton1.Location = new System.Drawing.Point(29, 30);
			radioButton1.Name = "radioButton1";
			radioButton1.Size = new System.Drawing.Size(51, 17);
			radioButton1.TabIndex = 4;
			radioButton1.TabStop = true;
			radioButton1.Text = "None";
			radioButton1.UseVisualStyleBackColor = true;
			rbGas.AutoSize = true;
			rbGas.Location = new System.Drawing.Point(29, 76);
			rbGas.Name = "rbGas";
			rbGas.Size = new System.Drawing.Size(44, 17);
			rbGas.TabIndex = 1;
			rbGas.TabStop = true;
			rbGas.Text = "Gas";
			rbGas.UseVisualStyleBackColor = true;
			rbElectric.AutoSize = true;
			rbElectric.Location = new System.Drawing.Point(29, 53);
			rbElectric.Name = "rbElectric";
			rbElectric.Size = new System.Drawing.Size(60, 17);
			rbElectric.TabIndex = 0;
			rbElectric.TabStop = true;
			rbElectric.Text = "Electric";
			rbElectric.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(273, 211);
			base.Controls.Add(button1);
			base.Controls.Add(button4);
			base.Controls.Add(groupBox1);
			base.Name = "Form118";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Form118";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
