using System;
using System.Windows.Forms;
using Brarovo.UI.Common.Helpers;

namespace Brarovo.UI.Common.Managers
{
    /// <summary>
    /// The running back office program.
    /// </summary>
    public class AppManager
    {
        private static AppManager instance = new AppManager();

        public static AppManager Instance
        {
            get { return instance; }
            set { instance = value; }
        }

        /// <summary>
        /// Restarts the program, having asked the user first where askConfirmation (No leaves it running):
        /// beforeRestart runs, then the program starts anew.
        /// </summary>
        public void Restart(string confirmText, Action beforeRestart, bool askConfirmation)
        {
            if (askConfirmation && GuiUtil.ShowYesNоCancelMessageBox(Form.ActiveForm, confirmText) != DialogResult.Yes)
                return;
            beforeRestart();
            RestartProcess();
        }

        protected virtual void RestartProcess()
        {
            Application.Restart();
        }
    }
}
