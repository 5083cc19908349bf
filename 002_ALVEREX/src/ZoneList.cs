/*
 * Runs a modal zone-list dialog that edits up to 100 zones held in two parallel arrays, Zones and
 * Zname, whose first nZones slots match the list box rows by index. A caller passes copies in
 * through setupZones, shows the form, then reads OKtoggle and pulls the results back with
 * GetZones, Getnames and Getnumzones. Each button handler first checks the zone count and the list
 * selection, showing a RenameWarning dialog if a check fails. It then opens a child dialog and,
 * only when that dialog's OKtoggle is set, changes the arrays and rebuilds the list box. New and
 * duplicated zones start as field-by-field copies of an existing zone made by equatezones.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALVEREX 
{
	public class ZoneList : Form 
	{
        /// <summary>
        /// Sets the length of both parallel arrays, so slot indexes run from 0 to 99.
        /// </summary>
        private static int maxzones = 100;
        /// <summary>
        /// Count of filled slots; slots at or beyond this index are unused or null.
        /// </summary>
        private int nZones;

        private Button EditButton;
        private Button DeleteButton;
        private Button DuplicateButton;
        private Button RenameButton;
        private Button AddButton;
        private ListBox lbNames;
        private Label label1;
        private Button button9;
        private Button OKbutton;

        /// <summary>
        /// Array references returned as is by GetZones, so the caller sees any later change made
        /// through this form.
        /// </summary>
        public ZoneLoadsLib.ZoneDatas[] Zones = new ZoneLoadsLib.ZoneDatas[maxzones];
        public string[] Zname = new string[maxzones];
        protected bool ZonesWereDeleted;

        public bool OKtoggle;

        /// <summary>
        /// Size received in setupZones and handed on unchanged to the ZoneDescription editor.
        /// </summary>
        private System.Drawing.Size passsize;

        /// <summary>
        /// Copy of the first zone from setupZones, kept as the template for a new zone once every
        /// zone has been deleted.
        /// </summary>
        private ZoneLoadsLib.ZoneDatas reserveZone = new ZoneLoadsLib.ZoneDatas();

		public ZoneList() 
		{
			InitializeComponent();
		}

		/// <summary>
		/// Opens ZoneDescription on the whole array with the selected index, and replaces Zones
		/// with the array it returns when it reports OK.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e) 
		{
			//Edit/Modify Zone

            int sel = lbNames.SelectedIndex;
            if (nZones <= 0)
            {
                string warn = "There are no zones to edit!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (sel < 0)
            {
                string warn = "You must select a Zone first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }

            ZoneDescription aZone = new ZoneDescription();
            aZone.SetData(Zones, nZones, sel, passsize);
            aZone.Activate();
            aZone.Focus();
            aZone.ShowDialog();
            if (aZone.OKtoggle)
            {
                Zones = aZone.GetData();
                // Recomputes PeopleSum for every zone, not only the edited one; e.g. two people
                // types with 10 and 5 people at level give a sum of 15.
                int q;
                for (q = 0; q < nZones; q++)
                {
                    double sum = 0.0;
                    int peopleType;
                    for (peopleType = 0; peopleType < Zones[q].nPeopleTypes; peopleType++)
                    {
                        sum += Zones[q].dzOcc.ZOData[peopleType].NPeopleAtLevel;
                    }
                    Zones[q].PeopleSum = sum;
                }
            }
		}

        /// <summary>
        /// Appends names without clearing first, so every caller except setupZones clears the items
        /// beforehand; selecting row 0 means a selection exists whenever there are zones.
        /// </summary>
        private void setuplistbox()
        {
            int i;
            for (i = 0; i < nZones; i++)
            {
                lbNames.Items.Add(Zname[i]);
            }
            if (nZones > 0)
                lbNames.SelectedIndex = 0;
        }

        public ZoneLoadsLib.ZoneDatas[] GetZones()
        {
            return Zones;
        }

        public string[] Getnames()
        {
            return Zname;
        }

        public int Getnumzones()
        {
            return nZones;
        }

        /// <summary>
        /// Must be called before the form is shown: it deep-copies the first innzones entries into
        /// new ZoneDatas objects, loads the names, resets OKtoggle and fills the list box.
        /// </summary>
        public void setupZones(ZoneLoadsLib.ZoneDatas[] inZones, string[] inZname, int innzones, Size newsize)
        {
            passsize = newsize;
            nZones = innzones;
            int i;
            for (i = 0; i < nZones; i++)
            {
                Zones[i] = new ZoneLoadsLib.ZoneDatas();
                equatezones(inZones[i], Zones[i]);
                Zname[i] = inZname[i];
            }
            // Runs only when there is at least one input zone; with zero zones reserveZone keeps
            // its default-constructed contents.
            if (nZones > 0)  //Reserve Zone is first of list!
                equatezones(inZones[0], reserveZone);
            // the above is to hold the first good Data set for defaults!!
            OKtoggle = false;
            setuplistbox();
        }

		/// <summary>
		/// Gets a new name from RenameZone and writes it both to Zname and into the zone itself,
		/// keeping the two in step.
		/// </summary>
		private void RenameButton_Click(object sender, System.EventArgs e) 
		{
			//Rename Zone
            int sel = lbNames.SelectedIndex;
            if (nZones <= 0)
            {
                string warn = "There are no zones to rename!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (sel < 0)
            {
                string warn = "You must select a Zone first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            RenameZone aZone = new RenameZone();
            aZone.SetData(Zname, sel, nZones);
            aZone.Activate();
            aZone.Focus();
            aZone.ShowDialog();
            if (aZone.OKtoggle)
            {
                Zname[sel] = aZone.GetData();
                Zones[sel].SetNameOnly(Zname[sel]);
                // Clearing and refilling moves the selection back to row 0.
                lbNames.Items.Clear();
                setuplistbox();
            }

		}

		/// <summary>
		/// Asks DeleteConfirm, then closes the gap by shifting later entries down one slot, keeping
		/// the arrays packed from index 0.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e) 
		{
			//Delete Zone
            int sel = lbNames.SelectedIndex;
            if (nZones <= 0)
            {
                string warn = "There are no zones to delete!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (sel < 0)
            {
                string warn = "You must select a Zone first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            DeleteConfirm dlt = new DeleteConfirm();
            System.Text.StringBuilder warnText = new System.Text.StringBuilder();
            warnText.Append("Delete zone '");
            warnText.Append(Zname[sel]);
            warnText.Append("'?");
            string question = warnText.ToString();
            dlt.SetData(question);
            dlt.Activate();
            dlt.Focus();
            dlt.ShowDialog();

            if (dlt.OKtoggle)
            {
                // Decrementing first makes nZones the old last index. For example, with 5 zones
                // and sel 2, nZones becomes 4, slots 2 and 3 take the entries from 3 and 4, and
                // slot 4 is nulled.
                nZones--;
                if (sel == nZones)
                {
                    Zname[sel] = null;
                    Zones[sel] = null;
                }
                else
                {
                    int slot;
                    for (slot = sel; slot < nZones; slot++)
                    {
                        Zname[slot] = Zname[slot + 1];
                        Zones[slot] = Zones[slot + 1];
                    }
                    Zname[nZones] = null;
                    Zones[nZones] = null;
                }
                lbNames.Items.Clear();
                // An empty list is not kept: the user is warned and sent straight into clickadd,
                // which builds the new zone from reserveZone.
                if (nZones > 0)
                {
                    setuplistbox();
                }
                else
                {
                    string warn = "The building must have at least one Zone!";
                    RenameWarning rw = new RenameWarning();
                    rw.SetData(warn);
                    rw.Activate();
                    rw.Focus();
                    rw.ShowDialog();
                    clickadd();
                }
            }

		}

		private void AddButton_Click(object sender, System.EventArgs e) 
		{
			//Add a Zone
            clickadd();
		}

        /// <summary>
        /// Shared by the Add button and the delete path. It appends the new zone at index nZones
        /// and increments the count only after both arrays are filled.
        /// </summary>
        private void clickadd()
        {
            //Add a Zone
            if (nZones >= 100)
            {
                string warn = "Sorry! You already have the maximum number of zones!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            // With existing zones, the new zone copies the data of the last zone; with none, it
            // copies reserveZone. Either way only the name is then changed.
            if (nZones > 0)
            {
                //Add new Zone
                NewZone aZone = new NewZone();
                aZone.SetData(Zname, nZones);
                aZone.Activate();
                aZone.Focus();
                aZone.ShowDialog();
                if (aZone.OKtoggle)
                {
                    Zname[nZones] = aZone.GetData();
                    Zones[nZones] = new ZoneLoadsLib.ZoneDatas();
                    if (nZones >= 1)
                        equatezones(Zones[nZones - 1], Zones[nZones]);
                    Zones[nZones].SetNameOnly(Zname[nZones]);
                    nZones++;
                    lbNames.Items.Clear();
                    setuplistbox();
                }
            }
            else
            {
                //Add new Zone
                NewZone aZone = new NewZone();
                aZone.SetData(Zname, nZones);
                aZone.Activate();
                aZone.Focus();
                aZone.ShowDialog();
                if (aZone.OKtoggle)
                {
                    Zname[nZones] = aZone.GetData();
                    Zones[nZones] = new ZoneLoadsLib.ZoneDatas();
                    equatezones(reserveZone, Zones[nZones]);
                    Zones[nZones].SetNameOnly(Zname[nZones]);
                    nZones++;
                    lbNames.Items.Clear();
                    setuplistbox();
                }
            }
        }


		/// <summary>
		/// Appends a copy of the selected zone under a new name from NewZone. An empty list fails
		/// the selection check, because a list box with no items has SelectedIndex -1.
		/// </summary>
		private void DuplicateButton_Click(object sender, System.EventArgs e) 
		{
            //Duplicate Zone
            int sel = lbNames.SelectedIndex;
            if (nZones >= 100)
            {
                string warn = "Sorry! You already have the maximum number of zones!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }
            if (sel < 0)
            {
                string warn = "You must select a Zone first!";
                RenameWarning rw = new RenameWarning();
                rw.SetData(warn);
                rw.Activate();
                rw.Focus();
                rw.ShowDialog();
                return;
            }

            NewZone aZone = new NewZone();
            aZone.SetData(Zname, nZones);
            aZone.Activate();
            aZone.Focus();
            aZone.ShowDialog();
            if (aZone.OKtoggle)
            {
                Zname[nZones] = aZone.GetData();
                Zones[nZones] = new ZoneLoadsLib.ZoneDatas();
                equatezones(Zones[sel], Zones[nZones]);
                Zones[nZones].SetNameOnly(Zname[nZones]);
                nZones++;
                lbNames.Items.Clear();
                setuplistbox();
            }

		}


        /// <summary>
        /// Copies zone1 into zone2 (the destination is the second argument). The counts are copied
        /// first, then each record list is copied up to zone1's count into newly created element
        /// objects. The fixed bounds (7 load values, 5 partition values, 2 by 12 conditions, 5
        /// month and 5 hour tables, 3 zone values) assume the arrays on both sides are at least
        /// that long.
        /// </summary>
        private void equatezones(ZoneLoadsLib.ZoneDatas zone1, ZoneLoadsLib.ZoneDatas zone2)  //zone2 = zone1
        {
            zone2.ZoneName = zone1.ZoneName;
            zone2.nPartitions = zone1.nPartitions;
            zone2.nPeopleTypes = zone1.nPeopleTypes;
            zone2.nSlabs = zone1.nSlabs;
            zone2.nSurfaces = zone1.nSurfaces;
            zone2.PeopleSum = zone1.PeopleSum;
            zone2.dzOcc.ZoneName = zone1.dzOcc.ZoneName;
            zone2.dzOcc.nPeopleTypes = zone1.dzOcc.nPeopleTypes;
            int i;
            // The loop bound comes from the occupancy record's own count, not from the zone-level
            // nPeopleTypes copied above.
            for (i = 0; i < zone1.dzOcc.nPeopleTypes; i++)
            {
                zone2.dzOcc.ZOData[i] = new ZoneLoadsLib.ZODatas();
                zone2.dzOcc.ZOData[i].NPeopleAtLevel = zone1.dzOcc.ZOData[i].NPeopleAtLevel;
                zone2.dzOcc.ZOData[i].ActivityLevel = zone1.dzOcc.ZOData[i].ActivityLevel;
            }
            zone2.dzLoads.ZoneName = zone1.dzLoads.ZoneName;
            zone2.dzLoads.PerFootSq = zone1.dzLoads.PerFootSq;
            for (i = 0; i < 7; i++)
                zone2.dzLoads.Value[i] = zone1.dzLoads.Value[i];
            zone2.dzPartns.ZoneName = zone1.dzPartns.ZoneName;
            zone2.dzPartns.nPartns = zone1.dzPartns.nPartns;
            int j;
            for (j = 0; j < zone1.dzPartns.nPartns; j++)
            {
                zone2.dzPartns.ZPnData[j] = new ZoneLoadsLib.ZPnDatas();
                zone2.dzPartns.ZPnData[j].HeatGainFlag = zone1.dzPartns.ZPnData[j].HeatGainFlag;
                zone2.dzPartns.ZPnData[j].HeatLossFlag = zone1.dzPartns.ZPnData[j].HeatLossFlag;
                for (i = 0; i < 5; i++)
                    zone2.dzPartns.ZPnData[j].Value[i] = zone1.dzPartns.ZPnData[j].Value[i];
            }
            zone2.dzSlabs.ZoneName = zone1.dzSlabs.ZoneName;
            zone2.dzSlabs.nSlabs = zone1.dzSlabs.nSlabs;
            for (j = 0; j < zone1.dzSlabs.nSlabs; j++)
            {
                zone2.dzSlabs.ZSData[j] = new ZoneLoadsLib.ZSDatas();
                zone2.dzSlabs.ZSData[j].Perimeter = zone1.dzSlabs.ZSData[j].Perimeter;
                zone2.dzSlabs.ZSData[j].RValueAtEdge = zone1.dzSlabs.ZSData[j].RValueAtEdge;
            }
            zone2.dzSurfaces.ZoneName = zone1.dzSurfaces.ZoneName;
            zone2.dzSurfaces.nSurfaces = zone1.dzSurfaces.nSurfaces;
            for (j = 0; j < zone1.dzSurfaces.nSurfaces; j++)
            {
                zone2.dzSurfaces.ZEData[j] = new ZoneLoadsLib.ZEDatas();
                zone2.dzSurfaces.ZEData[j].SurfaceKind = zone1.dzSurfaces.ZEData[j].SurfaceKind;
                zone2.dzSurfaces.ZEData[j].Exposure = zone1.dzSurfaces.ZEData[j].Exposure;
                zone2.dzSurfaces.ZEData[j].ConstructionCode = zone1.dzSurfaces.ZEData[j].ConstructionCode;
                zone2.dzSurfaces.ZEData[j].GrossArea = zone1.dzSurfaces.ZEData[j].GrossArea;
                zone2.dzSurfaces.ZEData[j].Color = zone1.dzSurfaces.ZEData[j].Color;
                zone2.dzSurfaces.ZEData[j].WeightPerArea = zone1.dzSurfaces.ZEData[j].WeightPerArea;
                zone2.dzSurfaces.ZEData[j].UValue = zone1.dzSurfaces.ZEData[j].UValue;
                zone2.dzSurfaces.ZEData[j].AreaOfGlass = zone1.dzSurfaces.ZEData[j].AreaOfGlass;
                zone2.dzSurfaces.ZEData[j].UValueOfGlass = zone1.dzSurfaces.ZEData[j].UValueOfGlass;
                zone2.dzSurfaces.ZEData[j].ShadingCoeff = zone1.dzSurfaces.ZEData[j].ShadingCoeff;
                zone2.dzSurfaces.ZEData[j].SashType = zone1.dzSurfaces.ZEData[j].SashType;
                zone2.dzSurfaces.ZEData[j].ShadingDevice = zone1.dzSurfaces.ZEData[j].ShadingDevice;
            }
            zone2.dzConditions.ZoneName = zone1.dzConditions.ZoneName;
            // Conditions values are written into zone2's existing ZSLData table, while the month
            // and hour tables below get new objects before they are filled.
            for (i = 0; i < 2; i++)
                for (j = 0; j < 12; j++)
                    zone2.dzConditions.ZSLData.data[i, j] = zone1.dzConditions.ZSLData.data[i, j];
            zone2.dzMonthFracs.ZoneName = zone1.dzMonthFracs.ZoneName;
            for (i = 0; i < 5; i++)
            {
                zone2.dzMonthFracs.ZSLData[i] = new ZoneLoadsLib.ZSLDatas();
                int k;
                for (j = 0; j < 2; j++)
                    for (k = 0; k < 12; k++)
                        zone2.dzMonthFracs.ZSLData[i].data[j, k] = zone1.dzMonthFracs.ZSLData[i].data[j, k];
            }
            zone2.dzHourFracs.ZoneName = zone1.dzHourFracs.ZoneName;
            for (i = 0; i < 5; i++)
            {
                zone2.dzHourFracs.ZSL24Data[i] = new ZoneLoadsLib.ZSL24Datas();
                for (j = 0; j < 24; j++)
                    zone2.dzHourFracs.ZSL24Data[i].data[j] = zone1.dzHourFracs.ZSL24Data[i].data[j];
            }
            for (i = 0; i < 3; i++)
            {
                zone2.Value[i] = zone1.Value[i];
            }
        }

      

        /// <summary>
        /// OKtoggle is the only signal the caller gets: both this button and Cancel have
        /// DialogResult set to Cancel, so either one closes the modal form.
        /// </summary>
        private void OKbutton_Click(object sender, System.EventArgs e)
        {
            OKtoggle = true;
        }

        /// <summary>
        /// Also reached by pressing Escape, because this button is the form's CancelButton.
        /// </summary>
        private void button9_Click(object sender, System.EventArgs e)
        {
            OKtoggle = false;
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the base Form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        ///
        private IContainer components;
        /// <summary>
        /// Builds the controls and wires each button's Click to its handler. Enter triggers
        /// OKbutton as the AcceptButton and Escape triggers button9, so the keyboard follows the
        /// same OKtoggle path as the mouse.
        /// </summary>
        private void InitializeComponent()
        {
            this.EditButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.DuplicateButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.lbNames = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(287, 300);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(161, 91);
            this.EditButton.TabIndex = 0;
            this.EditButton.Text = "Edit/Modify Zone";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(287, 397);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(161, 94);
            this.DeleteButton.TabIndex = 1;
            this.DeleteButton.Text = "Delete Zone";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // DuplicateButton
            // 
            this.DuplicateButton.Location = new System.Drawing.Point(287, 203);
            this.DuplicateButton.Name = "DuplicateButton";
            this.DuplicateButton.Size = new System.Drawing.Size(161, 91);
            this.DuplicateButton.TabIndex = 2;
            this.DuplicateButton.Text = "Duplicate Zone";
            this.DuplicateButton.UseVisualStyleBackColor = true;
            this.DuplicateButton.Click += new System.EventHandler(this.DuplicateButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(287, 107);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(161, 90);
            this.RenameButton.TabIndex = 3;
            this.RenameButton.Text = "Rename Zone";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(287, 12);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(161, 89);
            this.AddButton.TabIndex = 4;
            this.AddButton.Text = "Add a Zone";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // lbNames
            // 
            this.lbNames.FormattingEnabled = true;
            this.lbNames.Location = new System.Drawing.Point(22, 65);
            this.lbNames.Name = "lbNames";
            this.lbNames.Size = new System.Drawing.Size(242, 303);
            this.lbNames.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(101, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "List of Zones";
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(176, 423);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(88, 42);
            this.button9.TabIndex = 30;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(22, 423);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(95, 42);
            this.OKbutton.TabIndex = 29;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // ZoneList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.button9;
            this.ClientSize = new System.Drawing.Size(463, 500);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DuplicateButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EditButton);
            this.AcceptButton = this.OKbutton;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoneList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zone List";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
