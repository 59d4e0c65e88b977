using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.CardMask;

[DataContract(Name = "CardMaskInfoType", Namespace = "Brarovo.Card.Presentation.DTO.CardMask")]
public enum CardMaskInfoType
{
	/// <summary>
	/// Формат по умолчанию
	/// </summary>
	[EnumMember] JalneLioDefaultFormat,

	/// <summary>
	/// Считывание карт Plastek-like системы
	/// </summary>
	[EnumMember] Plastek,

	/// <summary>
	/// Настройки штриход-кодов фронта исходя из маски номера карты
	/// </summary>
	[EnumMember] CardNumberMask,

	/// <summary>
	/// Настройки штриход-кодов фронта исходя из маски штриход-кода
	/// </summary>
	[EnumMember] CardBarcodeMask,
}
