/*
 * Describes the system settings tab: it creates a SystemSettings control, uses the base name as
 * its title and a fixed id, and loads data through that control.
 */
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;

namespace Brarovo.UI
{
    public class SystemSettingsTab : BaseTabPage
    {
        private static readonly string id = "systemSettings";

        public SystemSettingsTab(string baseName) : base(baseName, 710)
        {
        }

        public override UserControl CreateControl()
        {
            return new SystemSettings();
        }

        public override string GetTabPageName()
        {
            return tabBaseName;
        }

        public override string GetTabPageId()
        {
            return id;
        }

        /// <summary>
        /// The cast assumes the control came from CreateControl; any other type throws
        /// InvalidCastException.
        /// </summary>
        public override bool LoadData(UserControl control)
        {
            return ((SystemSettings) control).LoadData();
        }
    }
}
