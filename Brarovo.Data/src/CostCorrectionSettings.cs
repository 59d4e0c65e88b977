using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// Whether cost corrections are distributed over the stores, and when (a cron expression; empty for
	/// each working day). One entity, kept in the entity cache; none until it is first set.
	/// </summary>
	public class CostCorrectionSettings : CachedEntity
	{
		private bool distributeCostCorrections;
		private string costCorrectionCron;

		protected CostCorrectionSettings()
		{
		}

		public CostCorrectionSettings(System.Guid id, bool distributeCostCorrections, string costCorrectionCron) : base(id)
		{
			this.distributeCostCorrections = distributeCostCorrections;
			this.costCorrectionCron = costCorrectionCron;
		}

		public bool DistributeCostCorrections
		{
			get { return distributeCostCorrections; }
			set { distributeCostCorrections = value; }
		}

		public string CostCorrectionCron
		{
			get { return costCorrectionCron; }
			set { costCorrectionCron = value; }
		}
	}
}
