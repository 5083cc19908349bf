/*
 * Shows one zone's floor area and total people, and on OK writes both back after range checks. The
 * people total is read by summing the zone's occupancy levels, or from PeopleSum when there are
 * none. A new total is spread back over the levels so their proportions hold, and PeopleSum is set
 * to match. Cancel only clears OKtoggle and lets the button's DialogResult close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Edits the description of one zone: its floor area (Value[0]) and its people, kept in the
    /// occupancy levels that ZoneList sums into PeopleSum. Changes are written into the zone only
    /// when OK accepts every field; GetData then returns the whole zone array.
    /// </summary>
    public class ZoneDescription : Form
    {
        public bool OKtoggle;

        private ZoneDatas[] zones;
        private int nzones;
        private int whichzone;
        private Size passsize;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox tbArea;
        private TextBox tbPeople;
        private Button OKbutton;
        private Button button9;

        public ZoneDescription()
        {
            InitializeComponent();
            OKtoggle = false;
        }

        public void SetData(ZoneDatas[] inZones, int innzones, int sel, Size newsize)
        {
            zones = inZones;
            nzones = innzones;
            whichzone = sel;
            passsize = newsize;
            ZoneDatas zone = zones[whichzone];
            label1.Text = "Zone: " + zone.ZoneName;
            tbArea.Text = zone.Value[0].ToString();
            tbPeople.Text = CountPeople(zone).ToString();
            OKtoggle = false;
        }

        public ZoneDatas[] GetData()
        {
            return zones;
        }

        private static double CountPeople(ZoneDatas zone)
        {
            if (zone.nPeopleTypes <= 0)
            {
                return zone.PeopleSum;
            }
            double sum = 0.0;
            for (int i = 0; i < zone.nPeopleTypes; i++)
            {
                sum += zone.dzOcc.ZOData[i].NPeopleAtLevel;
            }
            return sum;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            double area, people;
            // Both numbers are checked before anything is written, so a rejected value leaves the
            // zone unchanged and the dialog open.
            if (!FieldCheck.Number(tbArea.Text, "Floor area", 1.0, 9.9999999e+07, out area))
            {
                return;
            }
            if (!FieldCheck.Number(tbPeople.Text, "Number of people", 0.0, 9.9999999e+07, out people))
            {
                return;
            }
            ZoneDatas zone = zones[whichzone];
            zone.Value[0] = area;
            // This is counted before the people are changed, so it is the old total that the
            // shares are scaled from.
            double oldpeople = CountPeople(zone);
            if (zone.nPeopleTypes <= 0)
            {
                // A zone with no occupancy level gets one, holding all its people.
                zone.nPeopleTypes = 1;
                // Both counts are set so the zone and its occupancy data agree.
                zone.dzOcc.nPeopleTypes = 1;
                zone.dzOcc.ZOData[0] = zone.dzOcc.ZOData[0] ?? new ZODatas();
                zone.dzOcc.ZOData[0].NPeopleAtLevel = people;
            }
            else if (oldpeople > 0.0)
            {
                // Several levels keep their shares of the new total.
                for (int i = 0; i < zone.nPeopleTypes; i++)
                {
                    // Each level scales by the same factor: levels of 10 and 30 with a new total
                    // of 60 are multiplied by 60/40 = 1.5, giving 15 and 45.
                    zone.dzOcc.ZOData[i].NPeopleAtLevel *= people / oldpeople;
                }
            }
            else
            {
                // Levels that add up to 0 can't be scaled, so the whole new count goes to level 0.
                zone.dzOcc.ZOData[0].NPeopleAtLevel = people;
            }
            // PeopleSum takes the new total in every branch.
            zone.PeopleSum = people;
            OKtoggle = true;
            Close();
        }

        private void button9_Click(object sender, EventArgs e)
        {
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbArea = new System.Windows.Forms.TextBox();
            this.tbPeople = new System.Windows.Forms.TextBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 20);
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Floor area, sq ft";
            // 
            // tbArea
            // 
            this.tbArea.Location = new System.Drawing.Point(200, 57);
            this.tbArea.Name = "tbArea";
            this.tbArea.Size = new System.Drawing.Size(120, 20);
            this.tbArea.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Number of people";
            // 
            // tbPeople
            // 
            this.tbPeople.Location = new System.Drawing.Point(200, 92);
            this.tbPeople.Name = "tbPeople";
            this.tbPeople.Size = new System.Drawing.Size(120, 20);
            this.tbPeople.TabIndex = 4;
            // 
            // OKbutton
            // 
            this.OKbutton.Location = new System.Drawing.Point(60, 140);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(90, 35);
            this.OKbutton.TabIndex = 5;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(210, 140);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(90, 35);
            this.button9.TabIndex = 6;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // ZoneDescription
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button9;
            this.ClientSize = new System.Drawing.Size(360, 195);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbArea);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbPeople);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.button9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoneDescription";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zone Description";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
