using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The day types one day of a compact schedule applies to. Index order: 0 AllDays, 1 Weekdays,
    /// 2 Weekends, 3 Saturday, 4 Sunday, 5-9 Monday-Friday, 10 Holidays, 11 SummerDesignDay, 12
    /// WinterDesignDay, 13 CustomDay1, 14 CustomDay2, 15 AllOtherDays. SetData ticks the boxes and
    /// greys out the ones another day already claims; checkstatus reads the boxes, and getdata
    /// returns what it read.
    /// </summary>
    public class UserControl2 : UserControl
    {
        private static readonly string[] daynames = { "AllDays", "Weekdays", "Weekends", "Saturday", "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Holidays", "SummerDesignDay", "WinterDesignDay", "CustomDay1", "CustomDay2", "AllOtherDays" };
        private bool[] daystatus = new bool[16];
        private CheckBox[] cbDays = new CheckBox[16];

        public UserControl2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// cantcheck has 15 slots; AllOtherDays (slot 15) is never blocked. A day of AllOtherDays
        /// ticks every type that the earlier days leave free, so the page covers them.
        /// </summary>
        public void SetData(bool[] daychecked, bool[] cantcheck)
        {
            for (int i = 0; i < 16; i++)
            {
                daystatus[i] = daychecked[i] || (daychecked[15] && i < 15 && !cantcheck[i]);
                cbDays[i].Checked = daystatus[i];
                cbDays[i].Enabled = i == 15 || !cantcheck[i] || daychecked[i];
            }
        }

        public void checkstatus()
        {
            for (int i = 0; i < 16; i++)
            {
                daystatus[i] = cbDays[i].Checked;
            }
        }

        public bool[] getdata()
        {
            bool[] result = new bool[16];
            Array.Copy(daystatus, result, 16);
            return result;
        }

        /// <summary>
        /// Clears every box and disables the control; SetData and Enabled bring it back.
        /// </summary>
        public void Disable()
        {
            for (int i = 0; i < 16; i++)
            {
                daystatus[i] = false;
                cbDays[i].Checked = false;
            }
            Enabled = false;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            for (int i = 0; i < 16; i++)
            {
                cbDays[i] = new System.Windows.Forms.CheckBox();
                cbDays[i].AutoSize = true;
                cbDays[i].Location = new System.Drawing.Point(3 + 130 * (i / 8), 3 + 22 * (i % 8));
                cbDays[i].Name = daynames[i];
                cbDays[i].Text = daynames[i];
                Controls.Add(cbDays[i]);
            }
            Name = "UserControl2";
            Size = new System.Drawing.Size(265, 180);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
