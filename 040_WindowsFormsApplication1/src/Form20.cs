/*
 * Small note window opened modeless. InitializeComponent lays out a fixed label and an OK button
 * whose click closes the window. A protected constructor lets a subclass reuse the window with its
 * own name and label text.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Note shown beside the schedule list (its Info button); it is opened modeless and closed by
    /// the user.
    /// </summary>
    public class Form20 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button button1;

        public Form20()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same note window under another name and text (Form123).
        /// </summary>
        protected Form20(string name, string note) : this()
        {
            // This runs after this() has built the controls, so label1 exists when its text is
            // replaced.
            Name = name;
            label1.Text = note;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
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
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 90);
            this.label1.TabIndex = 0;
            this.label1.Text = "* The first 41 schedules are the program's own: they can be duplicated, but not edited, renamed or deleted. Duplicate one to make a schedule you can change.";
            this.button1.Location = new System.Drawing.Point(118, 110);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 32);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 154);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "Form20";
            this.Text = "Schedules Info";
            this.ResumeLayout(false);
        }
    }
}
