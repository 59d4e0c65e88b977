namespace jalneLio.Service.Contracts.Front.Data.Guests
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Описывает гостя системы.
    /// </summary>
    [DataContract(Name = @"JalneLioPrivateGuestInfo", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class JalneLioPrivateGuestInfo
    {
        /// <value>
        /// Контактный телефон.
        /// </value>
        [DataMember(IsRequired = true)]
        public string Phone { get; set; }

        /// <value>
        /// Имя.
        /// </value>
        [DataMember(IsRequired = false)]
        public string FirstName { get; set; }

        /// <value>
        /// Id Гостя-рефернта.
        /// </value>
        [DataMember(IsRequired = false)]
        public Guid? ReferentId { get; set; }

        /// <value>
        /// Отчество.
        /// </value>
        [DataMember(IsRequired = false)]
        public string MiddleName { get; set; }

        /// <value>
        /// Фамилия.
        /// </value>
        [DataMember(IsRequired = false)]
        public string LastName { get; set; }

        /// <value>
        /// Дата рождения.
        /// </value>
        [DataMember(IsRequired = false)]
        public DateTime? Birthday { get; set; }

        /// <value>
        /// Пол.
        /// </value>
        [DataMember(IsRequired = false)]
        public JalneLioUserSex Sex { get; set; }

        /// <value>
        /// Адрес электронной почты.
        /// </value>
        [DataMember(IsRequired = false)]
        public string Email { get; set; }

        /// <value>
        /// Адрес.
        /// </value>
        [DataMember(IsRequired = false)]
        public string Address { get; set; }

        /// <value>
        /// Комментарий.
        /// </value>
        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        [Obsolete("Заполняется дефолтными значениями с 2016.03. Переехало в антифрод.")]
        [DataMember(IsRequired = false)]
        public bool LimitBonusesPerDay { get; set; }

        [DataMember(IsRequired = true)]
        public bool IsAnonymousGuest { get; set; }

        /// <value>
        /// Id гостя.
        /// </value>
        [DataMember(IsRequired = false)]
        public Guid? GuestId { get; set; }

        /// <value>
        /// Признак удаленного (логически) гостя
        /// </value>
        [DataMember(IsRequired = true)]
        public bool IsDeleted { get; set; }

        /// <value>
        /// Track магнитной карты
        /// </value>
        [DataMember(IsRequired = false)]
        public string MagnetCardTrack { get; set; }

        /// <value>
        /// Номер магнитной карты
        /// </value>
        [DataMember(IsRequired = false)]
        public string MagnetCardNumber { get; set; }

        /// <value>
        /// Признак, что данного гостя не было в базе (создание)
        /// </value>
        [DataMember(IsRequired = true)]
        public bool IsNew { get; set; }

        /// <value>
        /// минимальный процент начисляемого бонуса
        /// </value>
        [DataMember(IsRequired = false)]
        public decimal MinBonusPercent { get; set; }

        /// <value>
        /// минимальный процент применяемой скидки
        /// </value>
        [DataMember(IsRequired = false)]
        public decimal MinDiscountPercent { get; set; }

        /// <summary>
        /// Организация общественного питания.
        /// </summary>
        [Obsolete("Не поддерживается (POS-1076)")]
        [DataMember(IsRequired = false)]
        public Guid? CorporateNutritionOrganizationId { get; set; }
    }
}
