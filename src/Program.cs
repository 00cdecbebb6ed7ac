using System;
using System.Windows.Forms;

namespace MapTo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Command-line arguments are handed to the main form, and the run loop lasts as long
            // as that form is open.
            Application.Run(new MapForm(args));
        }
    }
}
