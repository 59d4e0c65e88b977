/*
 * Data-contract enum distinguishing PromoAction, Flyer and Rebate; it is serialized by member
 * name.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions;

[DataContract(Name = "PromoActionType", Namespace = "Brarovo.Card.Presentation.DTO")]
public enum PromoActionType
{
	[EnumMember]
	PromoAction,

	[EnumMember]
	Flyer,

	[EnumMember]
	Rebate
}
