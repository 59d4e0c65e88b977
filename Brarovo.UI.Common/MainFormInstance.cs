using System.Windows.Forms;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// The program's main window; the program sets it at start.
    /// </summary>
    public static class MainFormInstance
    {
        public static Form MainForm { get; set; }
    }

    public static class GuiExceptionHandler
    {
        /// <summary>
        /// Shows the error to the user.
        /// </summary>
        public static void ShowExceptionForm(System.Exception exception, Form owner)
        {
            MessageBox.Show(owner, exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
