using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioUserData", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioUserData
	{
		///<summary>
		/// Номер аккаунта
		///</summary>
		[DataMember(IsRequired = true)]
		public Guid LoginEntryId { get; set; }

		///<summary>
		/// Полное имя пользователя
		///</summary>
		[DataMember(IsRequired = true)]
		public string FullName { get; set; }

		///<summary>
		/// Пол
		///</summary>
		[DataMember(IsRequired = true)]
		public JalneLioUserSex? Sex { get; set; }

		///<summary>
		/// День рождения
		///</summary>
		[DataMember(IsRequired = true)]
		public DateTime? Birthday { get; set; }

		/// <summary>
		/// Фото.
		/// </summary>
		[DataMember(IsRequired = false)]
		[Obsolete]
		public byte[] Photo { get; set; }

		/// <summary>
		/// Определяет наличие изображения у пользователя.
		/// </summary>
		[DataMember(IsRequired = false, Order = 2)]
		public bool HasPhoto { get; set; }

		///<summary>
		/// Количество посещений
		///</summary>
		[DataMember(IsRequired = true)]
		public int? VisitsCount { get; set; }

		///<summary>
		/// Дата первого посещения
		///</summary>
		[DataMember(IsRequired = true)]
		public DateTime? FirstVisit { get; set; }
	}
}
