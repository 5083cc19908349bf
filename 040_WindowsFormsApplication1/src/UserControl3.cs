/*
 * Edits one day of a choice-valued schedule as 24 fixed rows, each an hour text box and a choice
 * list. SetData fills the rows from parallel hour and value arrays and leaves later rows blank.
 * gettimes and getvalues read all rows back, turning blanks into 0.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// One day of a compact schedule whose values are choices (control types, seasons, periods):
    /// up to 24 rows of "until hour" and one of Things. The value of a row is the index of its
    /// choice; a row with no choice reads 0. gettimes and getvalues return all 24 rows.
    /// </summary>
    public class UserControl3 : UserControl
    {
        private EPscheduletypelimits limit;
        private TextBox[] tbHours = new TextBox[24];
        private ComboBox[] cbValues = new ComboBox[24];
        private Label label1;
        private Label label2;

        public UserControl3()
        {
            InitializeComponent();
        }

        public void SetData(int nlimits, int[] hours, double[] values, EPscheduletypelimits inlimit, string[] Things, int numberofthings)
        {
            limit = inlimit;
            for (int i = 0; i < 24; i++)
            {
                cbValues[i].Items.Clear();
                // Every row gets the same first numberofthings entries of Things, so Things must
                // hold at least that many.
                for (int j = 0; j < numberofthings; j++)
                {
                    cbValues[i].Items.Add(Things[j]);
                }
                tbHours[i].Text = i < nlimits ? hours[i].ToString() : "";
                // Values are truncated to an index, so 2.7 picks item 2, and a value outside the
                // list leaves the row with no choice. hours and values must hold nlimits entries,
                // and rows past 24 are never read.
                int choice = i < nlimits ? (int)values[i] : -1;
                cbValues[i].SelectedIndex = choice >= 0 && choice < numberofthings ? choice : -1;
            }
        }

        public int[] gettimes()
        {
            int[] hours = new int[24];
            for (int i = 0; i < 24; i++)
            {
                // A blank or non-numeric hour fails TryParse, which leaves 0. For example, rows
                // "8" and "24" followed by blanks give {8, 24} then zeros.
                int.TryParse(tbHours[i].Text.Trim(), out hours[i]);
            }
            return hours;
        }

        public double[] getvalues()
        {
            double[] values = new double[24];
            for (int i = 0; i < 24; i++)
            {
                values[i] = cbValues[i].SelectedIndex >= 0 ? cbValues[i].SelectedIndex : 0;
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
                // Setting -1 clears the choice but keeps the list's items.
                cbValues[i].SelectedIndex = -1;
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
                cbValues[i] = new System.Windows.Forms.ComboBox();
                cbValues[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cbValues[i].Location = new System.Drawing.Point(73, 20 + 22 * i);
                cbValues[i].Name = "value" + i;
                cbValues[i].Size = new System.Drawing.Size(180, 21);
                Controls.Add(tbHours[i]);
                Controls.Add(cbValues[i]);
            }
            AutoScroll = true;
            Name = "UserControl3";
            Size = new System.Drawing.Size(280, 250);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
