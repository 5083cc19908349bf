/*
 * Collects one name in a modal dialog and accepts it only after checking its length and that no
 * other entry already uses it. A derived dialog calls SetNames to load the names in use, the
 * prompt, the title and the starting text. OK runs CanUseTheName, which trims the text and then
 * either shows a RenameWarning and keeps the dialog open, or stores the trimmed name and closes.
 * Cancel only clears OKtoggle and lets the button's DialogResult close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVEREX
{
    /// <summary>
    /// Shared body of the dialogs that ask for a new or changed zone, system or plant name. The
    /// caller reads OKtoggle after ShowDialog and then calls GetData. OK closes the dialog only
    /// when the name is accepted: 1 to 40 letters and not the name of another entry.
    /// </summary>
    public class NameEntryForm : Form
    {
        public bool OKtoggle;

        /// <summary>
        /// Set only when a name is accepted, so GetData returns null if OK never succeeded.
        /// </summary>
        private string thename;
        private string[] names = new string[0];
        private int nnames;
        /// <summary>
        /// Index in names that the duplicate check skips; -1 skips none.
        /// </summary>
        private int ownindex = -1;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox tbName;
        private Button OKbutton;
        private Button button9;

        public NameEntryForm()
        {
            InitializeComponent();
            OKtoggle = false;
        }

        /// <summary>
        /// innames[0..innnames-1] are the names in use; the entry at inownindex (the one being
        /// renamed, or -1 for a new entry) may keep its own name.
        /// </summary>
        protected void SetNames(string[] innames, int innnames, int inownindex, string prompt, string title, string start)
        {
            names = innames;
            nnames = innnames;
            ownindex = inownindex;
            label1.Text = prompt;
            Text = title;
            tbName.Text = start;
            OKtoggle = false;
        }

        public string GetData()
        {
            return thename;
        }

        private bool CanUseTheName()
        {
            // Trimming first means " Boiler " is checked and stored as "Boiler", and text made
            // only of blanks counts as empty.
            string checkthename = tbName.Text.Trim();
            string theWarning = null;
            if (checkthename.Length > 40)
            {
                theWarning = "Sorry! Names must have less than 41 letters.";
            }
            else if (checkthename.Length <= 0)
            {
                theWarning = "You must enter a name (or choose Cancel).";
            }
            else
            {
                for (int i = 0; i < nnames; i++)
                {
                    // The comparison is exact and case-sensitive: with names {"AHU", "Chiller"}
                    // and ownindex 0, "AHU" passes, "Chiller" fails and "chiller" passes.
                    if (i != ownindex && names[i] == checkthename)
                    {
                        theWarning = "Sorry! That name is already in use.";
                    }
                }
            }
            if (theWarning != null)
            {
                RenameWarning rneww = new RenameWarning();
                rneww.SetData(theWarning);
                rneww.Activate();
                rneww.Focus();
                rneww.ShowDialog();
                // Returning false leaves the dialog open so the name can be corrected.
                return false;
            }
            thename = checkthename;
            return true;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            if (CanUseTheName())
            {
                OKtoggle = true;
                Close();
            }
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
        /// <summary>
        /// OKbutton sets no DialogResult, so only an accepted name closes the dialog; as
        /// AcceptButton it also runs on Enter.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 30);
            this.label1.TabIndex = 0;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(30, 70);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(300, 20);
            this.tbName.TabIndex = 1;
            // 
            // OKbutton
            // 
            this.OKbutton.Location = new System.Drawing.Point(60, 115);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(90, 35);
            this.OKbutton.TabIndex = 2;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(210, 115);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(90, 35);
            this.button9.TabIndex = 3;
            this.button9.Text = "Cancel";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // NameEntryForm
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button9;
            this.ClientSize = new System.Drawing.Size(360, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.button9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameEntryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
