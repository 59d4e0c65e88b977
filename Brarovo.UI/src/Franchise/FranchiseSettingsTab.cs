/*
 * Supplies a settings tab that builds a FranchiseSettingsManager control, reports its id as
 * "Franchises", and loads that control's data on request.
 */
using Brarovo.Framework.UI.Common;
using System.Windows.Forms;

namespace Brarovo.UI.Franchise
{
    /// <summary>
    /// Вкладка "Франчайзи" в настройках
    /// </summary>
    public class FranchiseSettingsTab : BaseTabPage
    {
        public FranchiseSettingsTab(string baseTabName) : base(baseTabName, 710)
        {
        }

        public override UserControl CreateControl()
        {
            return new FranchiseSettingsManager();
        }

        public override string GetTabPageId()
        {
            return "Franchises";
        }

        /// <summary>
        /// Expects the control from CreateControl; any other type throws InvalidCastException.
        /// Reports success however LoadData fares.
        /// </summary>
        public override bool LoadData(UserControl control)
        {
            ((FranchiseSettingsManager)control).LoadData();
            return true;
        }
    }
}
