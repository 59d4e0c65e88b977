/*
 * Serialized by member name; renaming Percent or Absolute changes the wire format.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "DiscountType", Namespace = "Brarovo.Card.Presentation.DTO")]
	public enum DiscountType
	{
		[EnumMember]
		Percent,
		
		[EnumMember]
		Absolute
	}
}
