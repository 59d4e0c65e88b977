/*
 * Data-contract enum for a user's sex; NotSpecified is 0, so it is the default value.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data;

[DataContract(Name = "JalneLioUserSex", Namespace = "Brarovo.Card.Presentation.DTO")]
public enum JalneLioUserSex
{
	[EnumMember] NotSpecified,
	[EnumMember] Male,
	[EnumMember] Female
}
