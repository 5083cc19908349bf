/*
 * Lets the user pick a fan position from a two-item drop-down and holds it as an int: 0 means
 * nothing is chosen, and 1 or 2 stand for the list items. The caller calls SetData, shows the
 * form, then reads GetData for the choice and forward for which button closed it.
 */
using System;
using System.Windows.Forms;



namespace WindowsFormsApplication1
{
    public partial class Form112 : Form
    {
        public Form112()
        {
            InitializeComponent();
            
        }
        public bool forward;
        int fanposition;

        public void SetData(int infanposition)
        {
            // The list has to be filled before DatatoInterface sets SelectedIndex, because that
            // index must refer to an existing item.
            setupcombo();
            fanposition = infanposition;
            forward = false;
            DatatoInterface();
        }
        public int GetData()
        {
            return fanposition;
        }

        /// <summary>
        /// The stored position is one more than the list index, so 2 selects index 1 ("Draw
        /// Through") and 0 clears the selection.
        /// </summary>
        void DatatoInterface()
        {
            if (fanposition == 0) comboBox1.SelectedIndex = -1;
            if (fanposition > 0) comboBox1.SelectedIndex = fanposition - 1;
        }

        void InterfacetoData()
        {
            if (comboBox1.SelectedIndex < 0)  fanposition = 0 ;
            if (comboBox1.SelectedIndex >= 0)  fanposition = comboBox1.SelectedIndex + 1;
        }

        void setupcombo()
        {
            comboBox1.Items.Add("Blow Through");
            comboBox1.Items.Add("Draw Through");

        }

        /// <summary>
        /// Both buttons save the selection before closing, so Back keeps the edit too; forward only
        /// tells the caller which way to go.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            forward = true;

            InterfacetoData();
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            forward = false;

            InterfacetoData();
            Close();
        }
    }
}
