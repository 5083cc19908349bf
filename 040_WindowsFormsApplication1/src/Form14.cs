/*
 * Lets the user pick one dated period of a compact schedule and open it in a day editor, working
 * on a private copy until OK. SetData must run first: it fills the copy, finds the matching limits
 * and fills the list. Edit, or a double-click on the list, sends the chosen period with the
 * limits, units and caption to the editor, and stores its result only when that editor reports OK.
 * The caller reads OKtoggle after ShowDialog and only then takes GetData.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Edits one compact schedule: its "Through" periods are listed, and Edit opens the chosen
    /// period in the day editor that fits the schedule type: type 0 (numbers by the hour) Form44,
    /// types 1 to 5 (control types, seasons, time of use, months, availability) Form46, any other
    /// type the sub-hourly Form154. The schedule is copied, so Cancel leaves the caller's as it was.
    /// </summary>
    public class Form14 : Form
    {
        /// <summary>
        /// Starts as a new object so SetData can fill its fields without touching the caller's
        /// schedule.
        /// </summary>
        private EPcompactschedule theData = new EPcompactschedule();
        /// <summary>
        /// Stays this empty default when no entry in the limits list matches the schedule's limits
        /// type name.
        /// </summary>
        private EPscheduletypelimits limit = new EPscheduletypelimits();
        private bool si;
        private double conversion;
        private int type;
        private string caption;
        /// <summary>
        /// True only after OK; Cancel and closing the window leave it false.
        /// </summary>
        public bool OKtoggle;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ListBox lbDates;
        private Button EditButton;
        private Button button10;
        private Button button11;

        public Form14()
        {
            InitializeComponent();
        }

        public void SetData(EPcompactschedule insch, EPscheduletypelimits[] inlimits, int innlim, bool insi, double inconversion, int intype, string incaption)
        {
            theData.name = insch.name;
            theData.limitstypename = insch.limitstypename;
            theData.ndates = insch.ndates;
            for (int i = 0; i < insch.ndates; i++)
            {
                theData.datedata[i] = insch.datedata[i];
            }
            // Null entries are skipped, and if several entries share the name the last one wins.
            for (int i = 0; i < innlim; i++)
            {
                if (inlimits[i] != null && inlimits[i].name == insch.limitstypename)
                {
                    limit = inlimits[i];
                }
            }
            si = insi;
            conversion = inconversion;
            type = intype;
            caption = incaption;
            OKtoggle = false;
            label1.Text = theData.name;
            CopyDatatoList();
        }

        public EPcompactschedule GetData()
        {
            return theData;
        }

        private string datetext(int i)
        {
            // Example: month 6 and day 30 give Through: 6/30.
            return "Through: " + theData.datedata[i].month + "/" + theData.datedata[i].day;
        }

        private void CopyDatatoList()
        {
            lbDates.Items.Clear();
            for (int i = 0; i < theData.ndates; i++)
            {
                lbDates.Items.Add(datetext(i));
            }
            // Selects the first period so Edit works at once; with no periods nothing is selected
            // and Edit does nothing.
            if (theData.ndates > 0)
            {
                lbDates.SelectedIndex = 0;
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            int i = lbDates.SelectedIndex;
            // Nothing selected, as with an empty schedule, means there is no period to open.
            if (i < 0)
            {
                return;
            }
            if (type == 0)
            {
                Form44 f44 = new Form44();
                f44.SetData(theData.datedata[i], theData.name, datetext(i), limit, si, conversion, caption);
                f44.ShowDialog();
                // The period is replaced only on OK, so cancelling the day editor leaves it
                // unchanged.
                if (f44.OKtoggle)
                {
                    theData.datedata[i] = f44.getdata();
                }
            }
            else if (type >= 1 && type <= 5)
            {
                Form46 f46 = new Form46();
                f46.setsetup(type);
                f46.SetData(theData.datedata[i], theData.name, datetext(i), limit, si, conversion, caption);
                f46.ShowDialog();
                if (f46.OKtoggle)
                {
                    theData.datedata[i] = f46.getdata();
                }
            }
            else
            {
                Form154 f154 = new Form154();
                f154.setsetup(type);
                f154.SetData(theData.datedata[i], theData.name, datetext(i), limit, si, conversion, caption);
                f154.ShowDialog();
                if (f154.OKtoggle)
                {
                    theData.datedata[i] = f154.getdata();
                }
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
            Close();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Does not call Close: the button's DialogResult of Cancel closes the modal dialog by
            // itself.
            OKtoggle = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbDates = new System.Windows.Forms.ListBox();
            this.EditButton = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.lbDates.FormattingEnabled = true;
            this.lbDates.Location = new System.Drawing.Point(12, 30);
            this.lbDates.Name = "lbDates";
            this.lbDates.Size = new System.Drawing.Size(200, 160);
            this.lbDates.TabIndex = 1;
            this.lbDates.DoubleClick += new System.EventHandler(this.EditButton_Click);
            this.EditButton.Location = new System.Drawing.Point(226, 30);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(88, 32);
            this.EditButton.TabIndex = 2;
            this.EditButton.Text = "Edit...";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            this.button10.Location = new System.Drawing.Point(40, 206);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(88, 41);
            this.button10.TabIndex = 3;
            this.button10.Text = "OK";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button11.Location = new System.Drawing.Point(200, 206);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(88, 41);
            this.button11.TabIndex = 4;
            this.button11.Text = "Cancel";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 262);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbDates);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Name = "Form14";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compact Schedule";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
