using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// The state of a delivery terminal's exchange with the server.
	/// </summary>
	[DataClass("DeliveryTerminalExchangeState")]
	public class DeliveryTerminalExchangeState : CachedEntity
	{
	}
}
