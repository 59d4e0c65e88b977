using System;
using System.Windows.Forms;

namespace Brarovo
{
    /// <summary>
    /// The program's start: opens the main window, from whose menu the parts' screens are opened.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
