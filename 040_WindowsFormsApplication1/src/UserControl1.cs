using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// One day of an hourly compact schedule: up to 24 rows of "until hour" and value. gettimes and
    /// getvalues return all 24 rows; a row whose hour is empty or not a number reads as hour 0,
    /// and the callers count the rows up to the last nonzero hour.
    /// </summary>
    public class UserControl1 : UserControl
    {
        private EPscheduletypelimits limit;
        private TextBox[] tbHours = new TextBox[24];
        private TextBox[] tbValues = new TextBox[24];
        private Label label1;
        private Label label2;

        public UserControl1()
        {
            InitializeComponent();
        }

        public void SetData(int nlimits, int[] hours, double[] values, EPscheduletypelimits inlimit)
        {
            limit = inlimit;
            for (int i = 0; i < 24; i++)
            {
                tbHours[i].Text = i < nlimits ? hours[i].ToString() : "";
                tbValues[i].Text = i < nlimits ? values[i].ToString() : "";
            }
        }

        public int[] gettimes()
        {
            int[] hours = new int[24];
            for (int i = 0; i < 24; i++)
            {
                int.TryParse(tbHours[i].Text.Trim(), out hours[i]);
            }
            return hours;
        }

        public double[] getvalues()
        {
            double[] values = new double[24];
            for (int i = 0; i < 24; i++)
            {
                double.TryParse(tbValues[i].Text.Trim(), out values[i]);
            }
            return values;
        }

        /// <summary>
        /// Empties every row and disables the control; SetData and Enabled bring it back.
        /// </summary>
        public void Disable()
        {
            for (int i = 0; i < 24; i++)
            {
                tbHours[i].Text = "";
                tbValues[i].Text = "";
            }
            Enabled = false;
        }

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Name = "label1";
            label1.Text = "Until hour";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(73, 3);
            label2.Name = "label2";
            label2.Text = "Value";
            Controls.Add(label1);
            Controls.Add(label2);
            for (int i = 0; i < 24; i++)
            {
                tbHours[i] = new System.Windows.Forms.TextBox();
                tbHours[i].Location = new System.Drawing.Point(3, 20 + 22 * i);
                tbHours[i].Name = "hour" + i;
                tbHours[i].Size = new System.Drawing.Size(60, 20);
                tbValues[i] = new System.Windows.Forms.TextBox();
                tbValues[i].Location = new System.Drawing.Point(73, 20 + 22 * i);
                tbValues[i].Name = "value" + i;
                tbValues[i].Size = new System.Drawing.Size(80, 20);
                Controls.Add(tbHours[i]);
                Controls.Add(tbValues[i]);
            }
            AutoScroll = true;
            Name = "UserControl1";
            Size = new System.Drawing.Size(180, 250);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
