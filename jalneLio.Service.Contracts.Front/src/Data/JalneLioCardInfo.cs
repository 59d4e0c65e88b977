/*
 * Card and order information for one loyalty card, combining order totals, discounts, payment
 * limits, bonus accrual figures, promo and keyword state and user data in a single data contract.
 * Most members are optional, so a message that omits them yields zero, false or null.
 * RequiredChequeSum, MaxPaymentPercent, MinBalanceForPayment and AllowPaymentWithoutPhoto must be
 * present when read back. Several members are marked Obsolete yet keep their DataMember
 * attributes, so they remain part of the serialized shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using jalneLio.Service.Contracts.Front.Data.DiscountMarketingCampaign;
using jalneLio.Service.Contracts.Front.Data.PromoActions;

namespace jalneLio.Service.Contracts.Front.Data
{
    /// <summary>
    /// Name and Namespace are fixed explicitly, so renaming the class or its CLR namespace leaves
    /// the wire contract unchanged. Member names default to the property names, so renaming a
    /// property does change it.
    /// </summary>
    [DataContract(Name = "JalneLioCardInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
    public class JalneLioCardInfo
    {
        /// <summary>
        /// Сумма заказа
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal OrderSum { get; set; }

        /// <summary>
        /// Сумма для оплаты (с учетом скидки и наценки)
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal OrderSumToPay { get; set; }
        
        /// <summary>
        /// Скидки и наценки по заказу
        /// </summary>
        [DataMember(IsRequired = false)]
        public IList<DiscountMarketingCampaign.DiscountMarketingCampaign> DiscountMarketingCampaigns { get; set; }

        /// <summary>
        /// Скидки и заменимые блюда для продуктов, входящих в заказ
        /// </summary>
        [DataMember(IsRequired = false)]
        public Dictionary<Guid, ProductDiscountInfo> ProductDiscounts { get; set; }
             
        /// <summary>
        /// Payment split by payment type. It is null when the sender omits it, which ToString
        /// handles by treating it as empty.
        /// </summary>
        [DataMember(IsRequired = false)]
        public PaymentItem[] PaymentItems { get; set; }
        
        /// <summary>
        /// Сумма бесплатных товаров в заказе
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal FreeProductsSum { get; set; }

        /// <summary>
        /// Процент начисления баллов
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal BonusPercent { get; set; }
        
        /// <summary>
        /// TTL начисленных баллов
        /// </summary>
        [DataMember(IsRequired = false)]
        public int TtlForBonusInHours { get; set; }

        /// <summary>
        /// Размер недостающей суммы для начисления баллов
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal SumToSaveBonusLeft { get; set; }

        /// <summary>
        /// Размер бонуса по данной транзакции
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal BonusSum { get; set; }

        /// <summary>
        /// Текущий баланс карты/пользователя
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal CurrentBalance { get; set; }

        /// <summary>
        /// Card ID.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string CardExternalId { get; set; }

        /// <summary>
        /// Тип идентификатора карты.
        /// </summary>
        [DataMember(IsRequired = false)]
        public JalneLioExternalIdType CardExternalIdType { get; set; }

        /// <summary>
        /// Количество обращений по данной карте в сербис getCardInfo.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete("Заполняется дефолтными значениями с 2016.03. Переехало в антифрод.")]
        public int UsagesCount { get; set; }

        /// <summary>
        /// Сумма, необходимая для оплаты (с учетом ограничений по оплате определенных блюд определенными 
        /// способами оплаты и с учетом максимальной оплаты счетов в процентах).
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal PaymentSum { get; set; }

        /// <summary>
        /// Required: a message lacking this member fails to deserialize instead of defaulting to
        /// zero.
        /// </summary>
        [DataMember(IsRequired = true)]
        public decimal RequiredChequeSum { get; set; }

        /// <summary>
        /// Required as well, unlike most members. The percent is passed through as sent, with no
        /// range check in this contract.
        /// </summary>
        [DataMember(IsRequired = true)]
        public decimal MaxPaymentPercent { get; set; }

        /// <summary>
        /// Nullable, unlike the other sums, so an absent value reads as null and stays distinct
        /// from an explicit zero.
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal? MaxPaymentSum { get; set; }
        
        /// <summary>
        /// Механика
        /// </summary>
        [DataMember(IsRequired = false)]
        public Contracts.Front.Data.PromoActions.Promotion Promotion { get; set; }

        /// <summary>
        /// Промо-код. Через этот код можно оплатить
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete("Похоже что никогда не использовался на фронте")]
        public JalneLioPromoCodeInfo PromoCodeInfo { get; set; }

        /// <summary>
        /// Печатаемое сообщение.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PrintableComment { get; set; }

        /// <summary>
        /// Промо-код, время жизни которого уже истекло.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete]
        public string PromoCode { get; set; }

        /// <summary>
        /// Состояние PromoCodeInfo
        /// </summary>
        [DataMember(IsRequired = false)]
        public JalneLioPromoCodeState PromoCodeState { get; set; }
        
        /// <summary>
        /// Optional, so a message that omits it reads as false, whether or not CurrentKeyword is
        /// present.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool CanEnterKeyword { get; set; }

        /// <summary>
        /// Информация о текущем "ключевом слове" у пользователя.
        /// </summary>
        [DataMember(IsRequired = false)]
        public JalneLioKeywordInfo CurrentKeyword { get; set; }

        /// <summary>
        /// A separate member from SumToSaveBonusLeft above despite the similar name. Both are
        /// optional decimals that read as zero when absent, and neither is derived from the other
        /// here.
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal SumForBonusLeft { get; set; }

        /// <summary>
        /// Hours as an int, like TtlForBonusInHours, and zero when absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NextLevelBonusTtlInHours { get; set; }

        /// <summary>
        /// Optional decimal read as zero when absent, so a zero sent on purpose cannot be told
        /// apart from a missing value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal NextLevelBonusPercent { get; set; }

        /// <summary>
        /// Optional nested contract, so readers must handle null when the sender leaves it out.
        /// </summary>
        [DataMember(IsRequired = false)]
        public JalneLioUserData UserData { get; set; }

        /// <summary>
        /// Внутренний идентификатор заказа в системе braratro.Card
        /// </summary>
        [DataMember(IsRequired = false)]
        public Guid OrderId { get; set; }

        /// <summary>
        /// Информация о текущей скидке пользователя. Если текущая скидка отсутствует, или
        /// у фронтов не включена возможность отображения скидочных порогов,
        /// то возможно, что DiscountInfo вернется null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DiscountInfo DiscountInfo { get; set; }
        
        /// <summary>
        /// Флажок отмены оплаты бонусами на сайте ресторана.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete("Не используется. Оставлено, чтобы не нарушить контракт.")]
        public bool IsSitePaymentCanceled { get; set; }
        
        /// <summary>
        /// Минимальный баланс для оплаты
        /// </summary>
        [DataMember(IsRequired = true)]
        public decimal MinBalanceForPayment { get; set; }

        /// <summary>
        /// Разрешается ли оплата бонусами без фотографии гостя.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool AllowPaymentWithoutPhoto { get; set; }

        /// <summary>
        /// Id ресторана в котором запрашивалась информация
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OrganizationExternalId { get; set; }

        /// <summary>
        /// Означает нужно ли сообщение о списании баллов
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool HidePayBonusesConfirmationDialog { get; set; }

        /// <summary>
        /// Рассчитывается на основе настроек отключения оплаты бонусами
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsPaymentDisabled { get; set; }

        /// <summary>
        /// Скидочные коды
        /// </summary>
        [DataMember(IsRequired = false)]
        public string[] DiscountCodes { get; set; }

        /// <summary>
        /// Зависимые от сервера макросы.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ServerDependMacrodefsValues Macrodefs { get; set; }

        /// <summary>
        /// For an order sum of 500, a payment sum of 200 and two items with codes X and Y, the
        /// result is ordSum:500;paySum:200;paymentItems:X:150Y:50. Items are concatenated with no
        /// separator between them. A null PaymentItems is replaced by an empty array, but each
        /// element is dereferenced, so elements must not be null.
        /// </summary>
        public override string ToString()
        {
            // String interpolation formats the decimals with the current culture, so 150.5 may
            // appear as 150,5 on a machine with a comma decimal separator.
            return $"ordSum:{OrderSum};paySum:{PaymentSum};paymentItems:" + (PaymentItems ?? new PaymentItem[0]).Aggregate(string.Empty, (current, paymentItem) => current + $"{paymentItem.PaymentTypeCode}:{paymentItem.Sum}");
        }
    }
}
