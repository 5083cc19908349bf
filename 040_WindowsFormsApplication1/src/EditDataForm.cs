using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Frame of the OK/Cancel dialogs: the fields handed to the dialog are shown in panel1; OK
    /// stores them, sets OKtoggle and closes, Cancel closes and leaves them as they were. A field
    /// that does not parse is refused with its own message, and the dialog stays open.
    /// </summary>
    public class EditDataForm : Form
    {
        protected IContainer components;

        protected Button OKbutton;

        protected Button button9;

        protected Panel panel1;

        internal DialogFieldList fields;

        public bool OKtoggle;

        public EditDataForm()
        {
            InitializeComponent();
            fields = new DialogFieldList(panel1);
            OKtoggle = false;
        }

        /// <summary>
        /// Stores the boxes into the objects handed in. Returns false, after showing why, when a
        /// box does not parse.
        /// </summary>
        protected virtual bool InterfacetoData()
        {
            return fields.Store();
        }

        protected void OKbutton_Click(object sender, EventArgs e)
        {
            if (InterfacetoData())
            {
                OKtoggle = true;
                Close();
            }
        }

        protected void button9_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            Close();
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
            OKbutton = new System.Windows.Forms.Button();
            button9 = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            SuspendLayout();
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(420, 380);
            panel1.TabIndex = 0;
            OKbutton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            OKbutton.Location = new System.Drawing.Point(12, 404);
            OKbutton.Name = "OKbutton";
            OKbutton.Size = new System.Drawing.Size(116, 46);
            OKbutton.TabIndex = 1;
            OKbutton.Text = "OK";
            OKbutton.UseVisualStyleBackColor = true;
            OKbutton.Click += new System.EventHandler(OKbutton_Click);
            button9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            button9.Location = new System.Drawing.Point(316, 404);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(116, 46);
            button9.TabIndex = 2;
            button9.Text = "Cancel";
            button9.UseVisualStyleBackColor = true;
            button9.Click += new System.EventHandler(button9_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(444, 462);
            base.Controls.Add(panel1);
            base.Controls.Add(OKbutton);
            base.Controls.Add(button9);
            base.Name = "EditDataForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
