 // ReSharper disable once CheckNamespace

namespace jalneLio.Service.Contracts.Front.Data.DiscountMarketingCampaign
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class DiscountMarketingCampaign
    {
        public DiscountMarketingCampaign(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
            Operations = new List<DiscountMarketingCampaignOperation>();
        }

        /// <summary>
        /// Название.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Суммарная размер скидки;
        /// </summary>
        [DataMember]
        public decimal TotalDiscount { get; set; }

        /// <summary>
        /// Комментарий маркетинговой кампании.
        /// </summary>
        /// <remarks>
        /// Оставлен для совместимости с кассой. Не заполняется.
        /// </remarks>
        [DataMember]
        [Obsolete(@"Оставлен для совместимости с кассой. Не заполняется.")]
        public string BillComment { get; set; }

        /// <summary>
        /// Список скидок по товарам по очередности их операций.
        /// </summary>
        [DataMember]
        public IList<DiscountMarketingCampaignOperation> Operations { get; set; }
    }

    [DataContract]
    public class DiscountMarketingCampaignOperation
    {
        public DiscountMarketingCampaignOperation(string name, decimal discount, string comment)
        {
            if (name == null) throw new ArgumentNullException("name");

            this.Name = name;
            this.Discount = discount;
            this.Comment = comment;
        }

        /// <summary>
        /// Название операции.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Скидка на операцию
        /// </summary>
        [DataMember]
        public decimal Discount { get; set; }

        /// <summary>
        /// Комментарий к операции.
        /// </summary>
        [DataMember]
        public string Comment { get; set; } 

        /// <summary>
        /// Сумма операции.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// Код продукта.
        /// </summary>
        [DataMember]
        public string ProductCode { get; set; }
    }

    [DataContract]
    public class ProductDiscountInfo
    {
        /// <summary>
        /// Размер скидки на товар.
        /// </summary>
        [DataMember]
        public decimal Discount { get; set; }

        /// <summary>
        /// Количество товара.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }
    }
}
