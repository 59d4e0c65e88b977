/*
 * Obsolete data-contract enum of message keys in the JalneLio namespace; it is serialized by name,
 * so renaming a member would change its wire value.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
	/// <summary>
	/// Используется только старым фронтовым API и POS-клиентом
	/// </summary>
	[DataContract(Name = "JalneLioMessageKey", Namespace = "Brarovo.Card.Presentation.JalneLio")]
	[System.Obsolete("Используется только старым фронтовым API и POS'ом")]
	public enum JalneLioMessageKey
	{
		[EnumMember]
		CurrentBalance,

		[EnumMember]
		Track,

		[EnumMember]
		WriteoffSum,

		[EnumMember]
		NotActivatedCodeTtlInMinutes
	}
}
