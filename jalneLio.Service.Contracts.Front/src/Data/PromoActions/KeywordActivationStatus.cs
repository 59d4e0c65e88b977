/*
 * Status values for keyword activation, with Ok as 0; NotApplicable stays a serializable member
 * but is obsolete, so any code naming it draws a compiler warning.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
	[DataContract(Name = "KeywordActivationStatus", Namespace = "Brarovo.Card.Presentation.DTO")]
	public enum KeywordActivationStatus
	{
		[EnumMember]
		Ok,

		[EnumMember]
		UnknownKeyword,

		[EnumMember]
		OwnKeyword,

		[EnumMember]
		LowOrderSum,

		[EnumMember]
		FreeProductNotOrdered,

		[EnumMember]
		FreeProductAlreadyProcessed,

		[EnumMember]
		PromotionRestriction,

		[EnumMember, System.Obsolete("Программы CFT удалены.")]
		NotApplicable,
	}
}
