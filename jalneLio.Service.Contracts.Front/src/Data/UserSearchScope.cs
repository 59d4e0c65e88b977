using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data;

/// <summary>
/// Тип информации, по которой следует искать пользователя
/// </summary>
[DataContract(Name = "UserSearchScope", Namespace = "Brarovo.Card.Presentation.DTO")]
[Flags]
public enum UserSearchScope
{
	[EnumMember]
	Phone = 1,
		
	[EnumMember]
	MagnetCard = 2,
		
	[EnumMember]
	Id = 4,

	[EnumMember] 
	Barcode = 8,

	[EnumMember]
	QRCode = 16
}
