/*
 * Shows a clarification message loaded from resources. OKtoggle records whether OK was clicked,
 * because both buttons close the dialog with DialogResult.Cancel; Enter clicks OK and Escape
 * clicks Cancel.
 */
using System;
using System.Windows.Forms;


namespace ALVEREX
{
    public partial class GenerateNewClarificationForm : Form
    {
        /// <summary>
        /// Stays false unless OK is clicked, including when the dialog is closed from its title
        /// bar.
        /// </summary>
        public bool OKtoggle;

        //***************************************************************


        public GenerateNewClarificationForm()
        {
            InitializeComponent();
        }

        //***************************************************************




        private void OKbutton_Click(object sender, EventArgs e)
        {
            this.OKtoggle = true;
        }

        private void CButton_Click(object sender, EventArgs e)
        {
            this.OKtoggle = false;
        }
    }
}
