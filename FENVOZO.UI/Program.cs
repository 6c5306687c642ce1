using System;
using System.Windows.Forms;

namespace FENVOZO.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the FENVOZO desktop program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created, so before FrmMain is constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
