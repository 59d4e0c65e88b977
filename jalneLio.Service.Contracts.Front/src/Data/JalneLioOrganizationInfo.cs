using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioOrganizationInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public sealed class JalneLioOrganizationInfo
	{
		public const int PromoCodeDefaultLength = 4;
		/// <summary>
		/// Id
		/// </summary>
		[DataMember]
		public Guid Id { get; set; }

		///<summary>
		/// Внешний Id
		///</summary>
		[DataMember(IsRequired = false)]
		public string ExternalId { get; set; }

		///<summary>
		/// Id юр.лица
		///</summary>
		[DataMember(IsRequired = false)]
		public Guid LegalEntityId { get; set; }

		///<summary>
		/// Имя
		///</summary>
		[DataMember(IsRequired = false)]
		public string Name { get; set; }

		///<summary>
		/// Стандартный процент начисления бонусов
		///</summary>
		[DataMember(IsRequired = false)]
		[Obsolete("Удалить после того как все клиенты обновят фронт на версию 3.1")]
		public decimal DefaultBonusPercent { get; set; }

		///<summary>
		/// Минимальный остаток перед оплатой
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal MinBalanceForPayment { get; set; }

		///<summary>
		/// Ограничение на количество начислений
		///</summary>
		[DataMember(IsRequired = false)]
		public int MaxBonusesPerDay { get; set; }

		/// <summary>
		/// Отключать проведение суммы бонусами после достижения лимита (макс. бонусов в день для карты)
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool StopBonusesIfMaxBonusesReached { get; set; }

		/// <summary>
		/// Заводить ли операционную жалобу после достижения лимита (макс. бонусов в день для карты)
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool CreateDangeOpsIfMaxBonusesReached { get; set; }

		/// <summary>
		/// Выводить ли сообщение операционисту после достижения лимита (макс. бонусов в день для карты)
		/// </summary>
		[DataMember(IsRequired = false)]
		[Obsolete("В текущей версии фронта 4.0 поле не используется, оставлено для совместимости с более старыми")]
		public bool NotifyDangeOps { get; set; }

		///<summary>
		/// отправлять смс при активации карты
		///</summary>
		[DataMember(IsRequired = false)]
		public bool SendWelcomeSms { get; set; }

		///<summary>
		/// Разрешена ли частичная оплата чека?
		///</summary>
		[DataMember(IsRequired = false)]
		public bool AllowPartialPayment { get; set; }

		///<summary>
		/// Разрешена ли оплата без предъявления фотографии гостя?
		///</summary>	
		[DataMember(IsRequired = false)]
		public bool AllowPaymentWithoutPhoto { get; set; }

		///<summary>
		/// Длина генерируемого промо-кода
		///</summary>
		[DataMember(IsRequired = false)]
		public int PromoCodeLength { get; set; }

		///<summary>
		/// Активна ли организация?
		///</summary>
		[DataMember(IsRequired = false)]
		public bool IsActive { get; set; }

		///<summary>
		/// Требуемая сумма чека
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal RequiredChequeSum { get; set; }

		/// <summary>
		///  Максимальный процент оплаты
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal MaxPaymentPercent { get; set; }

		///<summary>
		/// Интернет пароль для мобильного приложения
		///</summary>
		[DataMember(IsRequired = false)]
		public string Password { get; set; }

		///<summary>
		/// Ограничение на сумму заказа, для которой начисляются бонусы
		///</summary>
		[DataMember(IsRequired = false)]
		[Obsolete("Удалить после того как все клиенты обновят фронт на версию 3.1")]
		public decimal MinOrderSumForBonus { get; set; }

		/// <summary>
		/// Не разрешать платить картами лояльности на сайте и в приложении
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool PaymentOnSiteNotAllowed { get; set; }

		/// <summary>
		/// Текст, отображаемый для доступной оплаты
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid? PaymentAvailableText { get; set; }

		/// <summary>
		/// Текст, отображаемый для недоступной оплаты
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid? PaymentNotAvailableText { get; set; }

		/// <summary>
		/// Стадия выдачи карт
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal CardIssueLevel { get; set; }

		[DataMember(IsRequired = false)]
		public bool RequireUserInfo { get; set; }

		///<summary>
		/// Iso код валюты
		///</summary>
		[DataMember()]
		public string CurrencyIsoName { get; set; }

		[DataMember(IsRequired = false)]
		public FrontSettingsInfo FrontSettings { get; set; }

		public override string ToString()
		{
			return string.Format("extId:{0},name:{1},minBal:{2},allowPart:{3},isActive:{4}", ExternalId, Name, MinBalanceForPayment, AllowPartialPayment, IsActive);
		}

		public void NormalizeExternalId()
		{
			if (ExternalId.Length < 4)
			{
				ExternalId = ExternalId.PadLeft(4, '0');
			}
		}
	}
}
