namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = @"KeywordActivationResult", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class KeywordActivationResult
    {
        [DataMember(IsRequired = true)]
        public string Keyword { get; set; }

        [DataMember(IsRequired = true)]
        public decimal FreeProductSum { get; set; }

        [DataMember(IsRequired = true)]
        public string FreeProductName { get; set; }

        [DataMember(IsRequired = false)]
        public KeywordActivationStatus Status { get; set; }

        [DataMember(IsRequired = true)]
        public JalneLioCardInfo CardInfo { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime? ExpirationDate { get; set; }

        [DataMember(IsRequired = true)]
        public PromoActionType PromoActionType { get; set; }

        private PromoActionType promoActionTypeAll;

        /// <summary>
        /// Rebate-акции отображаются в <see cref="PromoActionType"/> как Flyer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public PromoActionType PromoActionTypeAll
        {
            get
            {
                return this.promoActionTypeAll;
            } 
            set
            {
                this.promoActionTypeAll = value;
                switch (this.promoActionTypeAll)
                {
                    case PromoActionType.Rebate:
                        this.PromoActionType = PromoActionType.Flyer;
                        break;
                    default:
                        this.PromoActionType = this.promoActionTypeAll;
                        break;
                }
            }
        }

        [DataMember(IsRequired = false)]
        public decimal MinOrderSum { get; set; }

        [DataMember(IsRequired = false)]
        public string PromoDishesDescription { get; set; }

        /// <summary>
        /// Список кодов подарочных блюд по акции. Если список пуст, это значит, что акция для всех блюд (AllProducts)
        /// Если список не пуст, это значит, то акция для списка блюд
        /// </summary>
        [DataMember(IsRequired = false)]
        public IList<string> PromoDishesCodes { get; set; }

        /// <summary>
        /// Текст ошибки генерируется на сервере
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Текст успешной активации генерируется на сервере
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SuccessDescription { get; set; }
    }
}
