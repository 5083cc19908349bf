using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Frame of the wizard steps: the fields handed to the step are shown in panel1, and Back or
    /// Next stores them and closes. forward tells the caller which of the two closed the form. A
    /// field that does not parse is refused with its own message, and the step stays open.
    /// </summary>
    public class TemplateStepForm : Form
    {
        protected IContainer components;

        protected Button button1;

        protected Button button4;

        protected Panel panel1;

        internal DialogFieldList fields;

        public bool forward;

        public TemplateStepForm()
        {
            InitializeComponent();
            fields = new DialogFieldList(panel1);
        }

        /// <summary>
        /// Stores the boxes into the objects handed in. Returns false, after showing why, when a
        /// box does not parse.
        /// </summary>
        protected virtual bool InterfacetoData()
        {
            return fields.Store();
        }

        protected void button4_Click(object sender, EventArgs e)
        {
            forward = true;
            if (InterfacetoData())
            {
                Close();
            }
        }

        protected void button1_Click(object sender, EventArgs e)
        {
            forward = false;
            if (InterfacetoData())
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            button1 = new System.Windows.Forms.Button();
            button4 = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            SuspendLayout();
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(420, 380);
            panel1.TabIndex = 0;
            button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            button1.Location = new System.Drawing.Point(12, 404);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(116, 46);
            button1.TabIndex = 1;
            button1.Text = "<- Back";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            button4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            button4.Location = new System.Drawing.Point(316, 404);
            button4.Name = "button4";
            button4.Size = new System.Drawing.Size(116, 46);
            button4.TabIndex = 2;
            button4.Text = "Next ->";
            button4.UseVisualStyleBackColor = true;
            button4.Click += new System.EventHandler(button4_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(444, 462);
            base.Controls.Add(panel1);
            base.Controls.Add(button1);
            base.Controls.Add(button4);
            base.Name = "TemplateStepForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
