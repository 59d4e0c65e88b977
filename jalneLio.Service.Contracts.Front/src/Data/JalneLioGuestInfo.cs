using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioGuestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioGuestInfo
	{
		///<summary>
		/// Id
		///</summary>
		[DataMember(IsRequired = true)]
		public Guid Id { get; set; }

		///<summary>
		/// Nickname
		///</summary>
		[DataMember(IsRequired = false)]
		public string NickName { get; set; }

		///<summary>
		/// Телефонный номер
		///</summary>
		[DataMember(IsRequired = true)]
		public string PhoneNumber { get; set; }

		///<summary>
		/// Имя
		///</summary>
		[DataMember(IsRequired = false)]
		public string Name { get; set; }

		///<summary>
		/// Отчество
		///</summary>
		[DataMember(IsRequired = false)]
		public string MiddleName { get; set; }

		///<summary>
		/// Фамилия
		///</summary>
		[DataMember(IsRequired = false)]
		public string LastName { get; set; }

		///<summary>
		/// Email
		///</summary>
		[DataMember(IsRequired = false)]
		public string Email { get; set; }

		///<summary>
		/// День рождения
		///</summary>
		[DataMember(IsRequired = false)]
		public DateTime? Birthday { get; set; }

		///<summary>
		/// Пол
		///</summary>
		[DataMember(IsRequired = false)]
		public JalneLioUserSex Sex { get; set; }

		///<summary>
		/// Любимое блюдо
		///</summary>
		[DataMember(IsRequired = false)]
		public string FavouriteDish { get; set; }

		///<summary>
		/// Нужно ли получать информацию о новых акциях
		///</summary>
		[DataMember(IsRequired = false)]
		public bool ShouldReceivePromoActionsInfo { get; set; }

		///<summary>
		/// Подписки
		///</summary>
		[DataMember(IsRequired = false)]
		public string Subscriptions { get; set; }

		/// <summary>
		/// Путь к изображению пользователя
		/// </summary>
		[DataMember(IsRequired = false)]
		public string UserImagePath { get; set; }

		///<summary>
		/// CultureName
		///</summary>
		[DataMember(IsRequired = false)]
		public string CultureName { get; set; }

		[DataMember()]
		public string MagnetCard { get; set; }

		[DataMember(IsRequired = false)]
		public bool IsAnonymousGuest { get; set; }

		[DataMember(IsRequired = false)]
		public bool PaymentByBonuses { get; set; }

		[DataMember(IsRequired = false)]
		public bool PaymentByCreditCard { get; set; }
	}
}
