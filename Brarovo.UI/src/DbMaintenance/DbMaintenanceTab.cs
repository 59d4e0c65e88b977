/*
 * Settings tab that creates a DbMaintenanceControl as its content, shows the name given to the
 * base class and reports a fixed id. The one-argument constructor passes a default help index of
 * 704.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Brarovo.Framework.UI.Common;

namespace Brarovo.UI.DbMaintenance
{
	public class DbMaintenanceTab : BaseTabPage
	{
		public DbMaintenanceTab(string baseTabName)
			: this(baseTabName, 704)
		{
		}

		public DbMaintenanceTab(string baseTabName, int? tabHelpIndex)
			: base(baseTabName, tabHelpIndex)
		{
		}

		public override UserControl CreateControl()
		{
			return new DbMaintenanceControl();
		}

		public override string GetTabPageName()
		{
			return tabBaseName;
		}

		private static readonly string id = "DBMaitenance";

		public override string GetTabPageId()
		{
			return id;
		}
	}
}
