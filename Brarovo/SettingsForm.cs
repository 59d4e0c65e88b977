using System.Windows.Forms;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;

namespace Brarovo
{
    /// <summary>
    /// The window of the back office's settings screens (014): each opens as a tab, through the TabManager
    /// over its tab control. Closing the window closes the tabs, each as its screen agrees.
    /// </summary>
    public class SettingsForm : Form
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        public SettingsForm()
        {
            Text = "Настройки";
            Width = 1040;
            Height = 880;
            Controls.Add(tabs);
            TabManager.INSTANCE = new TabManager(tabs);
        }

        public UserControl Open(BaseTabPage page)
        {
            Show();
            Activate();
            return TabManager.INSTANCE.OpenTab(page);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            while (tabs.TabCount > 0 && !e.Cancel)
            {
                var count = tabs.TabCount;
                TabManager.INSTANCE.DeleteCurrentTab();
                e.Cancel = tabs.TabCount == count;
            }
            base.OnFormClosing(e);
        }
    }
}
