/*
 * Keeps an editable list of compact schedules in a modal dialog and lets the user add, rename,
 * duplicate, delete and edit them. A SetData overload must run before the dialog is shown: it
 * deep-copies the caller's schedules and limits into private arrays and fills lbNames. The button
 * handlers change only those copies, then rebuild the list through CopyDatatoList. Add, rename and
 * duplicate ask for names through Form13 or Form16, and edit passes work to Form14. After the
 * dialog closes, the caller checks OKtoggle and reads results back with getdata1 to getdata4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EnergyPlusLibrary;
using ZoneLoadsLib;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public class Form19 : Form
    {
        /// <summary>
        /// Template for new schedules: SetData copies the first incoming schedule here, and
        /// clickadd clones it. With no incoming schedules it stays a freshly constructed object.
        /// </summary>
        private EPcompactschedule reserveschedule = new EPcompactschedule();
        /// <summary>
        /// caption, type, si and conversion are only stored here, then handed on unchanged to
        /// Form14 when a schedule is edited.
        /// </summary>
        private String caption;
        private int type;
        private double conversion;
        private bool si;
        /// <summary>
        /// nlimits and nschedules count the filled leading entries of theLimits and theData. Slots
        /// past these counts are null or unused.
        /// </summary>
        private int nlimits = 0;
        private int nschedules = 0;
        /// <summary>
        /// Only the OK handler sets this true; SetData and Cancel reset it to false.
        /// </summary>
        public Boolean OKtoggle;
        /// <summary>
        /// Holds up to 100 entries, the same limit that clickadd and DuplicateButton_Click check.
        /// getdata1 returns this array itself, not a copy.
        /// </summary>
        private EPcompactschedule[] theData = new EPcompactschedule[100];
        /// <summary>
        /// SetData copies innlim limits into these 15 slots, so innlim above 15 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private EPscheduletypelimits[] theLimits = new EPscheduletypelimits[15];

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbNames;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RenameButton;
        private System.Windows.Forms.Button DuplicateButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        public Form19()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The overload with an offset, as the setpoint callers hand it (a factor and an offset
        /// from C to F); the schedule editors take only the factor.
        /// </summary>
        public void SetData(EPcompactschedule[] inData, int insch, EPscheduletypelimits[] inlimits, int innlim, Boolean insi, double inconversion, double inoffset, String inschname, int intype, string incaption)
        {
            // Forwards every argument except inoffset, which is not passed on.
            SetData(inData, insch, inlimits, innlim, insi, inconversion, inschname, intype, incaption);
        }

        public EPcompactschedule get1schedule()
        {
            // Needs a selection; with SelectedIndex at -1 the array index throws.
            return theData[lbNames.SelectedIndex];
        }

        public EPcompactschedule[] getdata1()
        {
            return theData;
        }

        public EPscheduletypelimits[] getdata2()
        {
            return theLimits;
        }

        public int getdata3()
        {
            return nschedules;
        }

        public int getdata4()
        {
            return nlimits;
        }

        /// <summary>
        /// Selects entry 0 after loading, unlike the overload below that selects by name.
        /// </summary>
        public void SetData(EPcompactschedule[] inData, int insch, EPscheduletypelimits[] inlimits, int innlim, Boolean insi, double inconversion, int intype,string incaption)
        {
            caption = incaption;
            type = intype;
            nschedules = insch;
            nlimits = innlim;
            // Deep copies let the user cancel without touching the caller's objects; the caller
            // sees edits only by reading them back.
            for (int i = 0; i < nschedules; i++)
            {
                theData[i] = new EPcompactschedule();
                equateschedules(inData[i], theData[i]);
            }
            for (int i = 0; i < nlimits; i++)
            {
                theLimits[i] = new EPscheduletypelimits();
                equatelimits(inlimits[i], theLimits[i]);
            }
            if (nschedules > 0)
            {
                equateschedules(inData[0],reserveschedule);
            }
            si = insi;
            conversion = inconversion;
            // Reset here so a reused form does not report an earlier OK.
            OKtoggle = false;
            CopyDatatoList();

        }

        /// <summary>
        /// Selects the schedule whose name equals inschname. If several match, the last one wins;
        /// if none match, entry 0 is selected. Example: names {A, B, C} with inschname "B" give
        /// schnum 1.
        /// </summary>
        public void SetData(EPcompactschedule[] inData, int insch, EPscheduletypelimits[] inlimits, int innlim, Boolean insi, double inconversion, String inschname, int intype,string incaption)
        {
            caption = incaption;
            type = intype;
            nschedules = insch;
            nlimits = innlim;
            int schnum = 0;
            for (int i = 0; i < nschedules; i++)
            {
                theData[i] = new EPcompactschedule();
                equateschedules(inData[i], theData[i]);
                if (inschname == theData[i].name)
                {
                    schnum = i;
                }
            }
            for (int i = 0; i < nlimits; i++)
            {
                theLimits[i] = new EPscheduletypelimits();
                equatelimits(inlimits[i], theLimits[i]);
            }
            if (nschedules > 0)
            {
                equateschedules(inData[0], reserveschedule);
            }

            si = insi;
            conversion = inconversion;
            OKtoggle = false;
            CopyDatatoList(schnum);
        }

        /// <summary>
        /// This appends to the list and never clears it, so callers clear lbNames.Items first.
        /// Entry 0 is selected when there is one, which fires lbNames_SelectedIndexChanged to set
        /// the button states; with an empty list the button states are set directly.
        /// </summary>
        private void CopyDatatoList()
        {
            CopyDatatoList(0);
        }

        /// <summary>
        /// startnum must be below nschedules; otherwise the SelectedIndex setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void CopyDatatoList(int startnum)
        {
            for (int i = 0; i < nschedules; i++)
            {
                lbNames.Items.Add(theData[i].name);
            }
            if (lbNames.Items.Count > 0)
            {
                lbNames.SelectedIndex = startnum;
            }
            else
            {
                // An empty list cannot take a SelectedIndex, so the handler is called directly to
                // refresh the button states.
                lbNames_SelectedIndexChanged(lbNames, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies sch1 into sch2 at three nested levels (dates, day groups, times), making new
        /// objects at each level. It writes into sch2's existing datedata, dayinfo and times
        /// arrays, so those arrays must exist and be long enough. Slots past the copied counts keep
        /// whatever sch2 held before.
        /// </summary>
        private void equateschedules(EPcompactschedule sch1, EPcompactschedule sch2)
        {
            sch2.name = sch1.name;
            sch2.limitstypename = sch1.limitstypename;
            sch2.ndates = sch1.ndates;
            for (int i = 0; i < sch2.ndates; i++)
            {
                sch2.datedata[i] = new EPthroughdate();
                sch2.datedata[i].day = sch1.datedata[i].day;
                sch2.datedata[i].month = sch1.datedata[i].month;
                sch2.datedata[i].ndays = sch1.datedata[i].ndays;
                for (int j = 0; j < sch2.datedata[i].ndays; j++)
                {
                    sch2.datedata[i].dayinfo[j] = new EPscheduledays();
                    sch2.datedata[i].dayinfo[j].daytypes = sch1.datedata[i].dayinfo[j].daytypes;
                    sch2.datedata[i].dayinfo[j].interpolate = sch1.datedata[i].dayinfo[j].interpolate;
                    sch2.datedata[i].dayinfo[j].nlimits = sch1.datedata[i].dayinfo[j].nlimits;
                    for (int k = 0; k < sch2.datedata[i].dayinfo[j].nlimits; k++)
                    {
                        sch2.datedata[i].dayinfo[j].times[k] = new EPtimelimits();
                        sch2.datedata[i].dayinfo[j].times[k].hour = sch1.datedata[i].dayinfo[j].times[k].hour;
                        sch2.datedata[i].dayinfo[j].times[k].minute = sch1.datedata[i].dayinfo[j].times[k].minute;
                        sch2.datedata[i].dayinfo[j].times[k].value = sch1.datedata[i].dayinfo[j].times[k].value;
                    }
                }
            }
        }

        private void equatelimits(EPscheduletypelimits lim1, EPscheduletypelimits lim2)
        {
            lim2.name = lim1.name;
            lim2.range = lim1.range;
            lim2.numerictype = lim1.numerictype;
            // contlimits and disclimits are copied as two elements each, written into lim2's own
            // arrays.
            for (int i = 0; i < 2; i++)
            {
                lim2.contlimits[i] = lim1.contlimits[i];
                lim2.disclimits[i] = lim1.disclimits[i];

            }

        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            clickadd();
        }

        /// <summary>
        /// Shared by the Add button and by DeleteButton_Click when the last schedule is removed.
        /// </summary>
        private void clickadd()
        {
            String warnstring;
            if (nschedules >= 100)
            {
                warnstring = "Sorry! You already have the maximum number of schedules!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warnstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }

            // Form13 receives the current names; the new schedule is created only if it returns
            // OKtoggle true.
            Form13 f13 = new Form13();
            String[] tablenames = new String[100];
            for (int i = 0; i < nschedules; i++)
            {
                tablenames[i] = theData[i].name;
            }
 

            f13.SetData(tablenames, nschedules);
            f13.ShowDialog();
            if (f13.OKtoggle == true)
            {
                String tstring = f13.GetData();
                // Appends at slot nschedules a clone of reserveschedule, renamed with the chosen
                // name. The count rises only after the slot is filled.
                theData[nschedules] = new EPcompactschedule();
                equateschedules(reserveschedule, theData[nschedules]);
                theData[nschedules].name = tstring;
                nschedules++;
                // Clearing first is needed because CopyDatatoList only appends. The rebuild moves
                // the selection back to entry 0.
                lbNames.Items.Clear();
                CopyDatatoList();
            }
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            int selected = lbNames.SelectedIndex;
            String tstring;
            if (nschedules <= 0)
            {
                tstring = "There are no schedules to rename!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(tstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (selected < 0)
            {
                tstring = "You must select a schedule first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(tstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            Form16 f16 = new Form16();
            
            String[] tablenames = new String[100];
            for (int i = 0; i < nschedules; i++)
            {
                tablenames[i] = theData[i].name;

            }

            // Form16 gets the names together with the selected index; only that entry's name
            // changes on OK.
            f16.SetData(tablenames, selected, nschedules);
            f16.ShowDialog();
            if (f16.OKtoggle == true)
            {
                String newname = f16.GetData();
                theData[selected].name = newname;
                lbNames.Items.Clear();
                CopyDatatoList();
            }
        }

        private void DuplicateButton_Click(object sender, EventArgs e)
        {
            int selected = lbNames.SelectedIndex;
            String warnstring;
            if (nschedules >= 100)
            {
                warnstring = "Sorry! You already have the maximum number of schedules!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warnstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (selected < 0)
            {
                warnstring = "You must select a Schedule first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warnstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            Form13 f13 = new Form13();
            String[] tablenames = new String[100];
            for (int i = 0; i < nschedules; i++)
            {
                tablenames[i] = theData[i].name;
 
            }
 
            f13.SetData(tablenames, nschedules);
            f13.ShowDialog();
            if (f13.OKtoggle == true)
            {
                String newname = f13.GetData();
                // The copy is deep, so editing the duplicate later does not change the source
                // entry.
                theData[nschedules] = new EPcompactschedule();
                equateschedules(theData[selected],theData[nschedules]);
                theData[nschedules].name = newname;
                nschedules++;
                lbNames.Items.Clear();
                CopyDatatoList();
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            int selected = lbNames.SelectedIndex;
            String tstring;
            if (nschedules <= 0)
            {
                tstring = "There are no zones to delete!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(tstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (selected < 0)
            {
                tstring = "You must select a Zone first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(tstring);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            DeleteConfirm dc = new DeleteConfirm();
            StringBuilder sb = new StringBuilder();
            sb.Append("Delete schedule '");
            sb.Append(theData[selected].name);
            sb.Append("'?");
            String sb1 = sb.ToString();
            dc.SetData(sb1);
            dc.ShowDialog();
            if (dc.OKtoggle == true)
            {
                // Shifts later entries one place left. Example: with 4 schedules and index 1
                // deleted, the count drops to 3, entries 2 and 3 move to 1 and 2, and slot 3 is
                // set to null. Deleting the last entry only sets its slot to null.
                nschedules--;
                if (selected == nschedules)
                {
                    theData[selected] = null;
                }
                else
                {
                    for (int i = selected; i < nschedules; i++)
                    {
                        theData[i] = theData[i + 1];
                    }
                    theData[nschedules] = null;
                }
                lbNames.Items.Clear();
                if (nschedules > 0)
                {
                    CopyDatatoList();
                }
                else
                {
                    // After the warning, clickadd offers a replacement. If that dialog is
                    // cancelled, the list stays empty and nschedules stays 0.
                    String warn1 = "You must have at least one schedule!";
                    RenameWarning rw = new RenameWarning();
                    rw.SetData(warn1);
                    rw.ShowDialog();
                    clickadd();
                }
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            Form14 f14 = new Form14();
            // Form14 receives the selected schedule object itself together with the shared limits
            // and unit settings.
            f14.SetData(theData[lbNames.SelectedIndex],theLimits,nlimits,si,conversion,type,caption);
            f14.ShowDialog();
            if (f14.OKtoggle == true)
            { 
                // On OK, the slot takes whatever object Form14 returns, replacing the old
                // reference.
                theData[lbNames.SelectedIndex] = f14.GetData();
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Close ends the modal ShowDialog; the caller then reads OKtoggle to decide whether to
            // read data back.
            OKtoggle = true;
            Close();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // No Close is needed: button11 has DialogResult.Cancel, which closes a modal dialog by
            // itself.
            OKtoggle = false;
        }

        private void lbNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbNames.SelectedIndex < 41)
            {
                EditButton.Enabled = false;
                RenameButton.Enabled = false;
                DeleteButton.Enabled = false;
            }
            else
            {
                EditButton.Enabled = true;
                RenameButton.Enabled = true;
                DeleteButton.Enabled = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opened with Show, not ShowDialog, so nothing is read back from it.
            Form20 f20 = new Form20();
            f20.Show();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Form123 f123 = new Form123();
            f123.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each button's Click event and the list's SelectedIndexChanged event are
        /// wired here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbNames = new System.Windows.Forms.ListBox();
            this.AddButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.DuplicateButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(117, 459);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(88, 41);
            this.button10.TabIndex = 264;
            this.button10.Text = "OK";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button11.Location = new System.Drawing.Point(241, 459);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(88, 41);
            this.button11.TabIndex = 263;
            this.button11.Text = "Cancel";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(93, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 262;
            this.label1.Text = "List of Schedules";
            // 
            // lbNames
            // 
            this.lbNames.FormattingEnabled = true;
            this.lbNames.Location = new System.Drawing.Point(12, 58);
            this.lbNames.Name = "lbNames";
            this.lbNames.Size = new System.Drawing.Size(242, 342);
            this.lbNames.TabIndex = 261;
            this.lbNames.SelectedIndexChanged += new System.EventHandler(this.lbNames_SelectedIndexChanged);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(275, 58);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(161, 63);
            this.AddButton.TabIndex = 260;
            this.AddButton.Text = "Add a Schedule";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(275, 127);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(161, 63);
            this.RenameButton.TabIndex = 259;
            this.RenameButton.Text = "Rename Schedule";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // DuplicateButton
            // 
            this.DuplicateButton.Location = new System.Drawing.Point(275, 196);
            this.DuplicateButton.Name = "DuplicateButton";
            this.DuplicateButton.Size = new System.Drawing.Size(161, 63);
            this.DuplicateButton.TabIndex = 258;
            this.DuplicateButton.Text = "Duplicate Schedule";
            this.DuplicateButton.UseVisualStyleBackColor = true;
            this.DuplicateButton.Click += new System.EventHandler(this.DuplicateButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(275, 334);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(161, 63);
            this.DeleteButton.TabIndex = 257;
            this.DeleteButton.Text = "Delete Schedule";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(275, 265);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(161, 63);
            this.EditButton.TabIndex = 256;
            this.EditButton.Text = "Edit/Modify Schedule";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 406);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 20);
            this.button1.TabIndex = 265;
            this.button1.Text = "*Info...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(142, 406);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(112, 20);
            this.button2.TabIndex = 266;
            this.button2.Text = "**Info...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Form19
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 512);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DuplicateButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EditButton);
            this.Name = "Form19";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schedules";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
