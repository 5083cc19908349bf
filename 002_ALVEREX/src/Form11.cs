/*
 * Asks whether to save the current building. OKtoggle becomes true only when Yes is clicked,
 * because both buttons close the dialog with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace ALVEREX
{
    public partial class Form11 : Form
    {
        public bool OKtoggle;

        public Form11()
        {
            InitializeComponent();
            this.OKtoggle = false;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            this.OKtoggle = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.OKtoggle = false;
        }
    }

}
