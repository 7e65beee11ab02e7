using System;
using System.Windows.Forms;

namespace Fams_Control_Panel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            // Visual styles and the text rendering default have to be set before any window is
            // created, or SetCompatibleTextRenderingDefault throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BootUp bt = new BootUp();
            Application.Run(new Linking());
        }
    }
}
