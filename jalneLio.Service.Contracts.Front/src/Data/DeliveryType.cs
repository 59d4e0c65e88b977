using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data;

[DataContract(Name = "DeliveryType", Namespace = "Brarovo.Card.Presentation.DTO")]
public enum DeliveryType
{
	/// <summary>
	/// Доставка курьером
	/// </summary>
	[EnumMember] Delivery,

	/// <summary>
	/// Самовывоз
	/// </summary>
	[EnumMember] SelfPickup
}
