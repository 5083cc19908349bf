using System;
using System.Windows.Forms;

namespace ALVEREX
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Blocks until the main window closes; closing it ends the application.
            Application.Run(new AAEPForm());
        }
    }
}
