/*
 * Modal dialog that asks for a new schedule name and accepts it only if it is non-empty and
 * differs from every name passed to SetData. The caller calls SetData before showing the dialog.
 * After ShowDialog the caller checks OKtoggle and, if it is true, reads the accepted name with
 * GetData. The accepted name is stored in the slot just after the existing names, so the existing
 * names and the new one share one array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public class Form13 : Form
    {
        private string newname;
        /// <summary>
        /// Slots 0..nNames-1 hold the existing names and slot nNames receives the accepted name, so
        /// the caller can pass at most 199 names.
        /// </summary>
        private string[] thename = new String[200];
        private int nNames;
        /// <summary>
        /// Becomes true only when OK passes validation; SetData and Cancel set it to false, so the
        /// caller should read it after ShowDialog returns.
        /// </summary>
        public bool OKtoggle;

        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button9;
        private TextBox tbName;
        private Label label1;

        public Form13()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Copies the first nzones entries, so zonenames must hold at least that many. Call this
        /// before showing the dialog, because the duplicate check and GetData both depend on
        /// nNames.
        /// </summary>
        public void SetData(string[] zonenames, int nzones)
        {
            for (var i = 0; i < nzones; i++)
                thename[i] = zonenames[i];

            nNames = nzones;

            OKtoggle = false;


            SetupData();

        }

        private void SetupData()
        {
            tbName.Text = "new name";

        }

        public string GetData()
        {
            // Reads the slot that CanChangeTheName fills only when it accepts a name.
            return thename[nNames];

        }

        public bool CanChangeTheName()
        {
            string mess;
            string enteredname;
            enteredname = tbName.Text;
            // The duplicate check runs before the empty check. A duplicate clears the text box,
            // while an empty name only shows the warning and leaves the box unchanged.
            if (NameIsNotAlreadyUsed(enteredname))
            {
                if (enteredname.Length <= 0)
                {
                    mess = "You must enter a name (or choose Cancel).";

                    var eform = new RenameWarning();
                    eform.SetData( mess);
                    eform.Activate();
                    eform.Focus();
                    eform.ShowDialog();

                }
                else
                {
                    thename[nNames] = enteredname;
                    return true;
                }
            }
            else
            {
                mess = "That name is already in use. Please choose another.";

                var eform = new RenameWarning();
                eform.SetData(mess);
                eform.Activate();
                eform.Focus();
                eform.ShowDialog();
                tbName.Text = "";
            }
            return false;
        }

        public bool NameIsNotAlreadyUsed(string testname)
        {
            for (var i = 0; i < nNames; i++)
            {
                if (SameName(testname, thename[i])) return false;
            }
            return true;
        }
        
        /// <summary>
        /// A null first argument leaves y at 1, so it never counts as a match. Otherwise CompareTo
        /// returns 0 only for equal strings: "A" against "A" gives true, and "A" against null gives
        /// 1, so false.
        /// </summary>
        public bool SameName(string onename, string othername)
        {
            bool x;
            x = false;
            var y = 1;
            if (onename != null)
            {
                y = onename.CompareTo(othername);
            }
            if (y == 0) x = true;
            return x;
        }

        private void button9_Click(object sender, EventArgs e)
        {

            OKtoggle = false;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The dialog closes only after the name is accepted; a rejected name keeps it open for
            // another try.
            if (CanChangeTheName())
            {
                OKtoggle = true;
                Close();
            }
        }

        private void Form13_Load(object sender, EventArgs e)
        {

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
            button1 = new Button();
            button9 = new Button();
            tbName = new TextBox();
            label1 = new Label();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(43, 125);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(88, 41);
            button1.TabIndex = 40;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // button9
            // 
            button9.DialogResult = DialogResult.Cancel;
            button9.Location = new System.Drawing.Point(180, 124);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(88, 42);
            button9.TabIndex = 39;
            button9.Text = "Cancel";
            button9.UseVisualStyleBackColor = true;
            button9.Click += new System.EventHandler(button9_Click);
            // 
            // tbName
            // 
            tbName.Location = new System.Drawing.Point(33, 73);
            tbName.Name = "tbName";
            tbName.Size = new System.Drawing.Size(245, 20);
            tbName.TabIndex = 38;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(62, 28);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(184, 13);
            label1.TabIndex = 37;
            label1.Text = "Enter the name for the new schedule:";
            // 
            // Form13
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(306, 182);
            Controls.Add(button1);
            Controls.Add(button9);
            Controls.Add(tbName);
            Controls.Add(label1);
            Name = "Form13";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Schedule Name";
            Load += new System.EventHandler(Form13_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
