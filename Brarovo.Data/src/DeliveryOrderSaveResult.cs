/*
 * Reports the outcome of saving a delivery order as a conflict flag plus a message. The
 * parameterless constructor leaves HasConflict false and ConflictMessage null.
 */
namespace Brarovo.Data
{
	[Brarovo.Framework.Data.DataClass("DeliveryOrderSaveResult")]
	public class DeliveryOrderSaveResult
	{
		public DeliveryOrderSaveResult()
		{
		}

		public DeliveryOrderSaveResult(
			bool hasConflict,
			string conflictMessage
			)
		{
			this.hasConflict = hasConflict;
			this.conflictMessage = conflictMessage;
		}

		public bool HasConflict
		{
			get { return hasConflict; }
			set { hasConflict = value; }
		}

		public string ConflictMessage
		{
			get { return conflictMessage; }
			set { conflictMessage = value; }
		}

		private bool hasConflict;
		private string conflictMessage;
	}
}
