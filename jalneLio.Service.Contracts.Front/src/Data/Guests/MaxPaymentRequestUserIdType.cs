/*
 * Flags enum of identifier kinds with power-of-two values, so kinds combine by bitwise OR, e.g.
 * Barcode | Phone = 9.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	[DataContract(Name = "MaxPaymentRequestUserIdType", Namespace = "Brarovo.Card.Presentation.DTO")]
	[System.Flags]
	public enum MaxPaymentRequestUserIdType
	{
		[EnumMember]
		Barcode = 1,

		[EnumMember]
		Card = 2,

		[EnumMember]
		CardTrack = 4,

		[EnumMember]
		Phone = 8,

		[EnumMember]
		Id = 16
	}
}
