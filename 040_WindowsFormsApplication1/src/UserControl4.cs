/*
 * Edits one day of a sub-hourly schedule as 24 rows of hour, minute and value. SetData copies
 * EPtimelimits entries into the text boxes and, when choices are given, into a choice list placed
 * over the value box. gettimes builds 24 new EPtimelimits from whatever the rows hold, reading the
 * value from the choice list or the text box depending on numberofthings.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// One day of a sub-hourly compact schedule: up to 24 rows of "until hour:minute" and value.
    /// With numberofthings above 0 the value is the index of one of Things, else a number.
    /// gettimes returns 24 rows, none null; an empty row reads 0:00 with value 0.
    /// </summary>
    public class UserControl4 : UserControl
    {
        private EPscheduletypelimits limit;
        /// <summary>
        /// Kept from SetData because gettimes needs it to know which value control to read.
        /// </summary>
        private int numberofthings;
        private TextBox[] tbHours = new TextBox[24];
        private TextBox[] tbMinutes = new TextBox[24];
        private TextBox[] tbValues = new TextBox[24];
        private ComboBox[] cbValues = new ComboBox[24];
        private Label label1;
        private Label label2;

        public UserControl4()
        {
            InitializeComponent();
        }

        public void SetData(int nlimits, EPtimelimits[] times, EPscheduletypelimits inlimit, string[] Things, int innumberofthings)
        {
            limit = inlimit;
            numberofthings = innumberofthings;
            for (int i = 0; i < 24; i++)
            {
                // A row is filled only if it lies within nlimits and its entry is not null; other
                // rows are blanked.
                bool used = i < nlimits && times[i] != null;
                cbValues[i].Items.Clear();
                for (int j = 0; j < numberofthings; j++)
                {
                    cbValues[i].Items.Add(Things[j]);
                }
                // The value box and the choice list sit at the same spot, so only one is shown.
                cbValues[i].Visible = numberofthings > 0;
                tbValues[i].Visible = numberofthings <= 0;
                tbHours[i].Text = used ? times[i].hour.ToString() : "";
                // Minutes are padded to two digits, so 5 shows as "05".
                tbMinutes[i].Text = used ? times[i].minute.ToString("00") : "";
                tbValues[i].Text = used ? times[i].value.ToString() : "";
                // The value is truncated to a choice index, so 1.9 picks item 1, and an
                // out-of-range index leaves no choice.
                int choice = used ? (int)times[i].value : -1;
                cbValues[i].SelectedIndex = choice >= 0 && choice < numberofthings ? choice : -1;
            }
        }

        public EPtimelimits[] gettimes()
        {
            EPtimelimits[] times = new EPtimelimits[24];
            for (int i = 0; i < 24; i++)
            {
                times[i] = new EPtimelimits();
                // TryParse writes 0 into the field on failure, so a blank row becomes 0:00.
                int.TryParse(tbHours[i].Text.Trim(), out times[i].hour);
                int.TryParse(tbMinutes[i].Text.Trim(), out times[i].minute);
                if (numberofthings > 0)
                {
                    times[i].value = cbValues[i].SelectedIndex >= 0 ? cbValues[i].SelectedIndex : 0;
                }
                else
                {
                    // Parsing uses the current culture, the same culture ToString used in SetData,
                    // so decimals round-trip while the culture is unchanged.
                    double.TryParse(tbValues[i].Text.Trim(), out times[i].value);
                }
            }
            return times;
        }

        /// <summary>
        /// Empties every row and disables the control; SetData and Enabled bring it back.
        /// </summary>
        public void Disable()
        {
            for (int i = 0; i < 24; i++)
            {
                tbHours[i].Text = "";
                tbMinutes[i].Text = "";
                tbValues[i].Text = "";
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
            label1.Text = "Until hour : minute";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(113, 3);
            label2.Name = "label2";
            label2.Text = "Value";
            Controls.Add(label1);
            Controls.Add(label2);
            for (int i = 0; i < 24; i++)
            {
                tbHours[i] = new System.Windows.Forms.TextBox();
                tbHours[i].Location = new System.Drawing.Point(3, 20 + 22 * i);
                tbHours[i].Name = "hour" + i;
                tbHours[i].Size = new System.Drawing.Size(45, 20);
                tbMinutes[i] = new System.Windows.Forms.TextBox();
                tbMinutes[i].Location = new System.Drawing.Point(55, 20 + 22 * i);
                tbMinutes[i].Name = "minute" + i;
                tbMinutes[i].Size = new System.Drawing.Size(45, 20);
                tbValues[i] = new System.Windows.Forms.TextBox();
                tbValues[i].Location = new System.Drawing.Point(113, 20 + 22 * i);
                tbValues[i].Name = "value" + i;
                tbValues[i].Size = new System.Drawing.Size(80, 20);
                cbValues[i] = new System.Windows.Forms.ComboBox();
                cbValues[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cbValues[i].Location = new System.Drawing.Point(113, 20 + 22 * i);
                cbValues[i].Name = "choice" + i;
                cbValues[i].Size = new System.Drawing.Size(180, 21);
                Controls.Add(tbHours[i]);
                Controls.Add(tbMinutes[i]);
                Controls.Add(tbValues[i]);
                Controls.Add(cbValues[i]);
            }
            AutoScroll = true;
            Name = "UserControl4";
            Size = new System.Drawing.Size(320, 250);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
