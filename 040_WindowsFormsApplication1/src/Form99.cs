/*
 * Asks the user whether to save the current building in a small yes/no dialog. Each button's Click
 * handler records the answer in OKtoggle. Both buttons carry DialogResult.Cancel, so either one
 * closes the dialog, and callers read OKtoggle after ShowDialog rather than the returned result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Modal Dialog Form just to OK or Cancel.
    /// </summary>
    public class Form99 : Form
    {
        /// <summary>
        /// Save work?
        /// </summary>
        public bool OKtoggle;

        private IContainer components;
        private Button button2;
        private Button OKbutton;
        private Label label1;

        public Form99()
        {
            InitializeComponent();

            // Starts false so that closing the window without pressing either button counts as No.
            OKtoggle = false;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
        }

        private void button2_Click(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.button2 = new Button();
            this.OKbutton = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.None;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(164, 88);
            this.button2.Name = "button2";
            this.button2.Size = new Size(88, 41);
            this.button2.TabIndex = 56;
            this.button2.Text = "No";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = DialogResult.Cancel;
            this.OKbutton.Location = new Point(37, 88);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new Size(95, 42);
            this.OKbutton.TabIndex = 55;
            this.OKbutton.Text = "Yes";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new EventHandler(this.OKbutton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(50, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(186, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "Do you want to save current building?";
            // 
            // Form99
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 167);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.label1);
            this.Name = "Form99";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Confirmation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
