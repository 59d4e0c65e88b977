/*
 * Promo code states, serialized by name; implicit values run from New = 0 to PaymentProcessed = 4
 * in declaration order.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioPromoCodeState", Namespace = "Brarovo.Card.Presentation.DTO")]
	public enum JalneLioPromoCodeState
	{
		[EnumMember] New,

		[EnumMember] Activated,

		[EnumMember] PaymentRegistered,

		[EnumMember] BonusProcessed,

		[EnumMember] PaymentProcessed,
	}
}
