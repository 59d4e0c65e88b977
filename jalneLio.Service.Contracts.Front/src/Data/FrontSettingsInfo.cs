/*
 * Reduced settings contract holding only the three required values also found in FrontSettings. It
 * keeps the contract name FrontSettings but uses the Settings sub-namespace, so the serializer
 * tells the two apart by namespace alone.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    /// <summary>
    /// Настройки фронта, которые он получает от сервера
    /// </summary>
    [DataContract(Name = "FrontSettings", Namespace = "Brarovo.Card.Presentation.DTO.Settings")]
    public sealed class FrontSettingsInfo
    {
        /// <summary>
        /// Время жизни промо-кодов
        /// </summary>
        [DataMember(IsRequired = true)]
        public TimeSpan PromoCodeLifetime { get; set; }
        
        [DataMember(IsRequired = true)]
        public bool SuggestReplenishForChange { get; set; }

        [DataMember(IsRequired = true)]
        public int MinDenominationForChange { get; set; }
    }
}
