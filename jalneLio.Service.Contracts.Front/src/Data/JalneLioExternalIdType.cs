/*
 * Data-contract enum of external identifier kinds with implicit values 0 to 5; it is serialized by
 * member name, not number.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioExternalIdType", Namespace = "Brarovo.Card.Presentation.DTO")]
	public enum JalneLioExternalIdType
	{
		[EnumMember] Phone,
		[EnumMember] MagnetCard,
		[EnumMember] Id,
		[EnumMember] Barcode,
		[EnumMember] QRCode,
		[EnumMember] LongCode
	}
}
