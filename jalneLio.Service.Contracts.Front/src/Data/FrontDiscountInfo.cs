using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    /// <summary>
    /// Информация о скидке или наценке
    /// </summary>
    [DataContract]
    public sealed class FrontDiscountInfo
    {
        /// <summary>
        /// Название типа скидки
        /// </summary>
        [DataMember(Name = "name")]
        public string DiscountTypeName { get; set; }

        /// <summary>
        /// Сумма скидки
        /// </summary>
        [DataMember(Name = "sum")]
        public decimal Sum { get; set; }
    }
}
