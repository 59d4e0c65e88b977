using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A delivery terminal.
	/// </summary>
	[DataClass("DeliveryTerminal")]
	public class DeliveryTerminal : CachedEntity
	{
		private string name;

		protected DeliveryTerminal()
		{
		}

		public DeliveryTerminal(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}
}
