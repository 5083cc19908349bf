/*
 * Shows one owner's ticks at a time while keeping every owner's ticks in the shared [owner, item]
 * table. Setup loads the names and the table, then selects an owner, which fires the selection
 * handler. Each later pick first writes the shown ticks back through StoreChecks. Both buttons
 * close with DialogResult.Cancel, so callers read OKtoggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVEREX
{
    /// <summary>
    /// Shared body of the dialogs that connect each owner (a system or a plant) to items (zones or
    /// systems): pick an owner in the list at the top and tick its items. The ticks of every owner
    /// are kept in one [owner, item] table, handed back after OK.
    /// </summary>
    public class ConnectionListForm : Form
    {
        public bool OKtoggle;

        /// <summary>
        /// Indexed [owner, item] and held by reference, so the caller's array is the one changed.
        /// It must be at least nowners by nitems, or the loops below throw.
        /// </summary>
        protected bool[,] connections;
        private int nowners;
        private int nitems;
        /// <summary>
        /// -1 means no owner is shown yet, which makes StoreChecks do nothing.
        /// </summary>
        private int shownowner = -1;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox cbOwners;
        private CheckedListBox clbItems;
        private Button OKbutton;
        private Button button9;

        public ConnectionListForm()
        {
            InitializeComponent();
            OKtoggle = false;
        }

        protected void Setup(string[] ownernames, int innowners, string[] itemnames, int innitems, bool[,] inconnections, int selected, string title, string prompt)
        {
            nowners = innowners;
            nitems = innitems;
            connections = inconnections;
            Text = title;
            label1.Text = prompt;
            // Reset before the lists refill, so the first selection below stores nothing from a
            // previous Setup into the new table.
            shownowner = -1;
            cbOwners.Items.Clear();
            clbItems.Items.Clear();
            for (int i = 0; i < nitems; i++)
            {
                clbItems.Items.Add(itemnames[i]);
            }
            for (int i = 0; i < nowners; i++)
            {
                cbOwners.Items.Add(ownernames[i]);
            }
            if (nowners > 0)
            {
                // Setting the index raises SelectedIndexChanged, which shows that owner's ticks.
                // An out-of-range selected, e.g. 5 with 3 owners, falls back to 0.
                cbOwners.SelectedIndex = (selected >= 0 && selected < nowners) ? selected : 0;
            }
            OKtoggle = false;
        }

        /// <summary>
        /// Keeps the ticks of the owner shown so far, then shows those of the newly picked one.
        /// </summary>
        private void cbOwners_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Must run before shownowner changes, or the old owner's ticks would land in the new
            // owner's row.
            StoreChecks();
            shownowner = cbOwners.SelectedIndex;
            for (int i = 0; i < nitems; i++)
            {
                clbItems.SetItemChecked(i, connections[shownowner, i]);
            }
        }

        private void StoreChecks()
        {
            if (shownowner < 0)
            {
                return;
            }
            for (int i = 0; i < nitems; i++)
            {
                connections[shownowner, i] = clbItems.GetItemChecked(i);
            }
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            // Ticks are only stored on a change of owner, so the shown owner's ticks would be lost
            // without this.
            StoreChecks();
            OKtoggle = true;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Rows already stored while switching owners stay in the table.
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
            this.cbOwners = new System.Windows.Forms.ComboBox();
            this.clbItems = new System.Windows.Forms.CheckedListBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 20);
            this.label1.TabIndex = 0;
            // 
            // cbOwners
            // 
            this.cbOwners.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOwners.Location = new System.Drawing.Point(20, 40);
            this.cbOwners.Name = "cbOwners";
            this.cbOwners.Size = new System.Drawing.Size(300, 21);
            this.cbOwners.TabIndex = 1;
            this.cbOwners.SelectedIndexChanged += new System.EventHandler(this.cbOwners_SelectedIndexChanged);
            // 
            // clbItems
            // 
            this.clbItems.CheckOnClick = true;
            this.clbItems.Location = new System.Drawing.Point(20, 75);
            this.clbItems.Name = "clbItems";
            this.clbItems.Size = new System.Drawing.Size(300, 240);
            this.clbItems.TabIndex = 2;
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(40, 330);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(90, 35);
            this.OKbutton.TabIndex = 3;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(210, 330);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(90, 35);
            this.button9.TabIndex = 4;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // ConnectionListForm
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button9;
            this.ClientSize = new System.Drawing.Size(340, 380);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbOwners);
            this.Controls.Add(this.clbItems);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.button9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
