using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data;

[DataContract(Name = "JalneLioOrderType", Namespace = "Brarovo.Card.Presentation.DTO")]
public enum JalneLioOrderType
{
	/// <summary>
	/// Unknown order type.
	/// </summary>
	[EnumMember]
	Unknown,

	/// <summary>
	/// Заказ на экспресс-кухню
	/// </summary>
	[EnumMember]
	FastFoodOrder,

	/// <summary>
	/// Заказ за столиком
	/// </summary>
	[EnumMember]
	TableServiceOrder,

	/// <summary>
	/// Заказ с доставкой
	/// </summary>
	[EnumMember]
	DeliveryOrder,

	/// <summary>
	/// Заказ для самообслуживания
	/// </summary>
	[EnumMember] 
	SelfServiceOrder,

	/// <summary>
	/// Служебный документ
	/// </summary>
	[EnumMember]
	Document,
	
	/// <summary>
	/// Нефтяной заказ
	/// </summary>
	[EnumMember]
	PetroleumOrder,
	
	/// <summary>
	/// Банкетный заказ
	/// </summary>
	[EnumMember]
	BanquetOrder
}
