 // ReSharper disable once CheckNamespace

namespace jalneLio.Service.Contracts.Front.Data.CardMask
{
    using System.Runtime.Serialization;

    #region Information about Card Masks

    /// <summary>
    /// Класс для описания данных в базе маски карт.
    /// </summary>
    [DataContract(Name = @"CardMaskInfo", Namespace = @"Brarovo.Card.Presentation.DTO.CardMask")]
    public sealed class CardMaskInfo
    {
        /// <summary>
        /// Тип маски — скидка/бонус.
        /// </summary>
        [DataMember(IsRequired = true)]
        public CardMaskInfoType MaskType { get; set; }
        /// <summary>
        /// Номер маски.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string CardNumberMask { get; set; }
    }

    #endregion
}
