/*
 * Shows the question set by SetData and keeps the answer in OKtoggle: Yes sets it, and No clears
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVEREX
{
    /// <summary>
    /// Asks the question handed to SetData. Both buttons close with DialogResult.Cancel; only
    /// OKtoggle, set by Yes, records the answer.
    /// </summary>
    public class DeleteConfirm : Form
    {
        /// <summary>
        /// True only after Yes was clicked since construction or the last SetData.
        /// </summary>
        public bool OKtoggle;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button OKbutton;
        private Button button9;

        public DeleteConfirm()
        {
            InitializeComponent();
            OKtoggle = false;
        }

        public void SetData(string question)
        {
            label1.Text = question;
            // Cleared again so a reused dialog does not keep an earlier Yes.
            OKtoggle = false;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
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
            this.OKbutton = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 60);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(60, 95);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(90, 35);
            this.OKbutton.TabIndex = 1;
            this.OKbutton.Text = "Yes";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // button9
            // 
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.Location = new System.Drawing.Point(190, 95);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(90, 35);
            this.button9.TabIndex = 2;
            this.button9.Text = "No";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // DeleteConfirm
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button9;
            this.ClientSize = new System.Drawing.Size(340, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.button9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteConfirm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
