using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chooses the compact schedule of one setting (a setpoint or an availability) from the
    /// schedule list it is handed; the chosen schedule's name and type limits can be edited.
    /// get1schedule gives the chosen schedule, getdata1 to getdata4 the list, type limits and
    /// their counts.
    /// </summary>
    public class Form15 : EditDataForm
    {
        private EPcompactschedule[] schedules;
        private EPscheduletypelimits[] typelimits;
        private int nschedules;
        private int nlimits;
        private ComboBox comboBox1;
        private string chosenname;
        private string chosenlimits;

        public Form15()
        {
            Text = "Schedule";
            Name = "Form15";
        }

        public void SetData(EPcompactschedule[] inschedules, int innschedules, EPscheduletypelimits[] inlimits, int innlimits, bool si, double factor, double offset, string current, int kind, string itemname)
        {
            SetData(inschedules, innschedules, inlimits, innlimits, si, factor, current, kind, itemname);
        }

        public void SetData(EPcompactschedule[] inschedules, int innschedules, EPscheduletypelimits[] inlimits, int innlimits, bool si, double factor, string current, int kind, string itemname)
        {
            schedules = inschedules;
            nschedules = innschedules;
            typelimits = inlimits;
            nlimits = innlimits;
            Text = itemname;
            fields.AddHeading(itemname);
            comboBox1 = new ComboBox();
            comboBox1.Name = "comboBox1";
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new System.Drawing.Point(4, 28);
            comboBox1.Size = new System.Drawing.Size(384, 21);
            for (int i = 0; i < nschedules; i++)
            {
                comboBox1.Items.Add(schedules[i].name);
                if (schedules[i].name == current)
                {
                    comboBox1.SelectedIndex = i;
                }
            }
            if (comboBox1.SelectedIndex < 0 && nschedules > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
            panel1.Controls.Add(comboBox1);
            fields.AddHeading("");
            fields.AddValue("name", "Schedule name", typeof(string), () => comboBox1.SelectedIndex < 0 ? "" : schedules[comboBox1.SelectedIndex].name, v => chosenname = (string)v);
            fields.AddValue("limitstypename", "Schedule type limits", typeof(string), () => comboBox1.SelectedIndex < 0 ? "" : schedules[comboBox1.SelectedIndex].limitstypename, v => chosenlimits = (string)v);
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            panel1.Controls["name"].Text = schedules[comboBox1.SelectedIndex].name;
            panel1.Controls["limitstypename"].Text = schedules[comboBox1.SelectedIndex].limitstypename;
        }

        protected override bool InterfacetoData()
        {
            if (comboBox1.SelectedIndex < 0)
            {
                ALVEREX.RenameWarning rw = new ALVEREX.RenameWarning();
                rw.SetData("There is no schedule to choose.");
                rw.ShowDialog();
                return false;
            }
            if (!base.InterfacetoData())
            {
                return false;
            }
            if (chosenname.Trim() == "")
            {
                ALVEREX.RenameWarning rw = new ALVEREX.RenameWarning();
                rw.SetData("The schedule must have a name.");
                rw.ShowDialog();
                return false;
            }
            schedules[comboBox1.SelectedIndex].name = chosenname.Trim();
            schedules[comboBox1.SelectedIndex].limitstypename = chosenlimits;
            return true;
        }

        public EPcompactschedule get1schedule()
        {
            return schedules[comboBox1.SelectedIndex];
        }

        public EPcompactschedule[] getdata1()
        {
            return schedules;
        }

        public EPscheduletypelimits[] getdata2()
        {
            return typelimits;
        }

        public int getdata3()
        {
            return nschedules;
        }

        public int getdata4()
        {
            return nlimits;
        }
    }
}
