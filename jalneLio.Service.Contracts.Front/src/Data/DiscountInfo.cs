using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    /// <summary>
    ///     Информация о скидке.
    /// </summary>
    [DataContract(Name = "DiscountInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
    public class DiscountInfo
    {
        /// <summary>
        ///     Название скидки.
        ///     Например: "Скидка за бронь"
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        ///     Название порога скидки.
        ///     Например: "5 тысяч" (ресторанный комплекс выдает карту на скидку при первом заказе на сумму 5000 рублей)
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ThresholdName { get; set; }

        /// <summary>
        ///     Тип скидки (Процентная/Фиксированная). В зависимости от типа, используются поля Ratio/Sum.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DiscountType Type { get; set; }

        /// <summary>
        ///     Процент скидки. Используется в том случае, если скидка процентная.
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal Ratio { get; set; }

        /// <summary>
        ///     Сумма скидки. Используется в том случае, если скидка фиксированная.
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal Sum { get; set; }
    }
}
