/*
 * A progress window for plant evaluation. The timer starts at creation and advances the bar by one
 * every 2000 ms. With the default Maximum of 100, the window closes itself after about 200
 * seconds. forceprogress closes it at once. SetData(0, 3) shows "Evaluating Plant 1 of 3".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	public class Form120 : Form
	{
		private IContainer components;

		private ProgressBar progressBar1;

		private Label label1;

		private Timer timer1;

		public Form120()
		{
			InitializeComponent();
		}

		public void SetData(int i, int n)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Evaluating Plant ");
			stringBuilder.Append(i + 1);
			stringBuilder.Append(" of ");
			stringBuilder.Append(n);
			label1.Text = stringBuilder.ToString();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			progressbarfunction();
		}

		private void progressbarfunction()
		{
			progressBar1.Increment(1);
			if (progressBar1.Value == progressBar1.Maximum)
			{
				timer1.Stop();
				Close();
			}
		}

		public void forceprogress()
		{
			progressBar1.Value = progressBar1.Maximum;
			timer1.Stop();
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
			components = new System.ComponentModel.Container();
			progressBar1 = new System.Windows.Forms.ProgressBar();
			label1 = new System.Windows.Forms.Label();
			timer1 = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			progressBar1.Location = new System.Drawing.Point(50, 61);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new System.Drawing.Size(315, 23);
			progressBar1.TabIndex = 0;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(67, 29);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(35, 13);
			label1.TabIndex = 1;
			label1.Text = "label1";
			timer1.Enabled = true;
			timer1.Interval = 2000;
			timer1.Tick += new System.EventHandler(timer1_Tick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(429, 114);
			base.Controls.Add(label1);
			base.Controls.Add(progressBar1);
			base.Name = "Form120";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Form120";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
