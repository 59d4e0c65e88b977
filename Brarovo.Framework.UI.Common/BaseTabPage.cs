using System.Windows.Forms;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// A screen that opens as a tab of the main window: it makes its control, then loads its data into it
    /// (false leaves the tab closed). Tabs with the same id are one tab.
    /// </summary>
    public abstract class BaseTabPage
    {
        protected string tabBaseName;

        protected BaseTabPage(string baseName)
            : this(baseName, null)
        {
        }

        protected BaseTabPage(string baseName, int? helpIndex)
        {
            tabBaseName = baseName;
            HelpIndex = helpIndex;
        }

        /// <summary>
        /// The topic of the help that tells of the screen.
        /// </summary>
        public int? HelpIndex { get; private set; }

        public abstract UserControl CreateControl();

        public virtual string GetTabPageName()
        {
            return tabBaseName;
        }

        public abstract string GetTabPageId();

        public virtual bool LoadData(UserControl control)
        {
            return true;
        }
    }
}
