using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common.ValidatableControl;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Opens the back office's screens (BaseTabPage) as the tabs of a tab control; the program makes
    /// INSTANCE over the tab control of its window.
    /// </summary>
    public class TabManager
    {
        private readonly TabControl tabs;

        public TabManager(TabControl tabs)
        {
            this.tabs = tabs;
        }

        public static TabManager INSTANCE { get; set; }

        /// <summary>
        /// Shows the page's tab, making it and loading its data first where it isn't open; null where the
        /// page's data did not load (its tab is closed again).
        /// </summary>
        public UserControl OpenTab(BaseTabPage page)
        {
            var id = page.GetTabPageId();
            var open = tabs.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Name == id);
            if (open != null)
            {
                tabs.SelectedTab = open;
                return (UserControl)open.Controls[0];
            }
            var control = page.CreateControl();
            control.MinimumSize = control.Size;
            control.Dock = DockStyle.Fill;
            var tab = new TabPage(page.GetTabPageName()) { Name = id, AutoScroll = true };
            tab.Controls.Add(control);
            tabs.TabPages.Add(tab);
            tabs.SelectedTab = tab;
            if (page.LoadData(control))
                return control;
            Close(tab);
            return null;
        }

        public string GetCurrentTabId()
        {
            return tabs.SelectedTab != null ? tabs.SelectedTab.Name : null;
        }

        /// <summary>
        /// Closes the current tab, when its screen agrees (ICheckForClose).
        /// </summary>
        public void DeleteCurrentTab()
        {
            var tab = tabs.SelectedTab;
            var checker = tab != null ? tab.Controls[0] as ICheckForClose : null;
            if (tab != null && (checker == null || checker.CheckForClose()))
                Close(tab);
        }

        public void DeleteCurrentTabWithNoCheck()
        {
            if (tabs.SelectedTab != null)
                Close(tabs.SelectedTab);
        }

        private void Close(TabPage tab)
        {
            // The focus leaves the tab first: Mono's tab control fails to move it from a removed last tab.
            tabs.Focus();
            tabs.TabPages.Remove(tab);
            tab.Dispose();
        }
    }
}
