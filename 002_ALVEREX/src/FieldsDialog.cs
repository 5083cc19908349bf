/*
 * Lays out controls top to bottom in a scrolling panel. Subclasses call AddField, AddChoice and
 * AddGrid in display order; each places its control at nextrow and moves nextrow down. CellNumber
 * turns a grid cell into a checked number through FieldCheck.Number, for use inside an overridden
 * AcceptFields. The OK button carries no DialogResult, so the dialog closes only through the Close
 * call after acceptance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVEREX
{
    /// <summary>
    /// Shared body of the edit dialogs that show their values as labelled fields (and, where a
    /// value repeats per zone, system or plant, as a grid) with OK and Cancel. OK runs
    /// AcceptFields: when it refuses a field, the dialog stays open; otherwise OKtoggle is set and
    /// the dialog closes. Cancel closes with OKtoggle false.
    /// </summary>
    public class FieldsDialog : Form
    {
        public bool OKtoggle;

        /// <summary>
        /// Top of the next control in the panel. Fields and choices take 30 pixels and grids 270,
        /// e.g. two fields then a grid put the grid at 75 and the next row at 345.
        /// </summary>
        private int nextrow = 15;
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Button OKbutton;
        private Button button9;

        public FieldsDialog()
        {
            InitializeComponent();
            OKtoggle = false;
        }

        /// <summary>
        /// Adds one labelled text field under the ones before it.
        /// </summary>
        protected TextBox AddField(string name, string label)
        {
            Label lb = new Label();
            lb.Location = new Point(15, nextrow + 3);
            lb.Size = new Size(250, 20);
            lb.Text = label;
            TextBox tb = new TextBox();
            tb.Name = name;
            tb.Location = new Point(270, nextrow);
            tb.Size = new Size(200, 20);
            panel1.Controls.Add(lb);
            panel1.Controls.Add(tb);
            nextrow += 30;
            return tb;
        }

        /// <summary>
        /// Adds one labelled drop-down list under the fields before it.
        /// </summary>
        protected ComboBox AddChoice(string name, string label)
        {
            Label lb = new Label();
            lb.Location = new Point(15, nextrow + 3);
            lb.Size = new Size(250, 20);
            lb.Text = label;
            ComboBox cb = new ComboBox();
            cb.Name = name;
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Location = new Point(270, nextrow);
            cb.Size = new Size(200, 21);
            panel1.Controls.Add(lb);
            panel1.Controls.Add(cb);
            nextrow += 30;
            return cb;
        }

        /// <summary>
        /// Adds a grid with the given column headers under the fields before it.
        /// </summary>
        protected DataGridView AddGrid(string name, params string[] headers)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // With adding and deleting rows turned off, the row count is set only by the subclass.
            grid.RowHeadersVisible = false;
            grid.Location = new Point(15, nextrow);
            grid.Size = new Size(700, 260);
            foreach (string header in headers)
            {
                // The column name is the header without spaces, e.g. "Floor area" becomes
                // "Floorarea". The header text, with its spaces, is what CellNumber passes to the
                // check.
                grid.Columns.Add(header.Replace(" ", ""), header);
            }
            panel1.Controls.Add(grid);
            nextrow += 270;
            return grid;
        }

        /// <summary>
        /// Reads the number in one grid cell, refusing it with the column's name.
        /// </summary>
        protected static bool CellNumber(DataGridView grid, int row, int column, double min, double max, out double value)
        {
            // A cell that was never edited has a null Value. It is passed on as an empty string
            // rather than calling ToString on null.
            object cell = grid.Rows[row].Cells[column].Value;
            return FieldCheck.Number(cell == null ? "" : cell.ToString(), grid.Columns[column].HeaderText, min, max, out value);
        }

        /// <summary>
        /// The base version accepts everything.
        /// </summary>
        protected virtual bool AcceptFields()
        {
            return true;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            if (AcceptFields())
            {
                OKtoggle = true;
                Close();
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Closing comes from button9's DialogResult.Cancel, not from this handler.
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.OKbutton = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Size = new System.Drawing.Size(730, 505);
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            // 
            // OKbutton
            // 
            this.OKbutton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.OKbutton.Location = new System.Drawing.Point(15, 515);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(90, 35);
            this.OKbutton.TabIndex = 1;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // button9
            // 
            this.button9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(125, 515);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(90, 35);
            this.button9.TabIndex = 2;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // FieldsDialog
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button9;
            this.ClientSize = new System.Drawing.Size(730, 560);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "FieldsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
