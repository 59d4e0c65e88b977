/*
 * Snapshot of statistics that a terminal reports about itself, combining identifiers, counters, a
 * bonus sum and machine details in one data contract. Optional counters read as zero and flags as
 * false when absent. CrmOrganizationId is required yet nullable, so the element must be present
 * but may be nil. StatisticDate is a DateTimeOffset, so the sender's UTC offset travels with the
 * time.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    /// <summary>
    /// No Name or Namespace is given, so the contract name and namespace come from the class name
    /// and CLR namespace, and renaming either changes the wire contract.
    /// </summary>
    [DataContract]
    public sealed class FrontSelfDiagnosticInfo
    {
        /// <summary>
        /// Внешний id ресторана
        /// </summary>
        [DataMember(IsRequired = true)]
        public string OrganizationExternalId { get; set; }
        
        /// <summary>
        /// Дата и время рег. статистики
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTimeOffset StatisticDate { get; set; }

        /// <summary>
        /// Кол-во ошибок ping
        /// </summary>
        [DataMember(IsRequired = false)]
        public int PingErrorsCount { get; set; }
        
        /// <summary>
        /// Кол-во оплаченных чеков
        /// </summary>
        [DataMember(IsRequired = false)]
        public int PaidOrdersCount { get; set; }
        
        /// <summary>
        /// Кол-во не полученных Prechque (причина: сервер не работал)
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NotRecivedPrechequePromoCodeCount { get; set; }
        
        /// <summary>
        /// Размер бонуса на момент регистрации статистики
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal SumForBonus { get; set; }
    
        /// <summary>
        /// Размер очереди гостей
        /// </summary>
        [DataMember(IsRequired = false)]
        public int QueueSize { get; set; }

        /// <summary>
        /// Использует ли фронт главную кассу.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsMainCash { get; set; }

        /// <summary>
        /// Имя компьютера
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ComputerName
        {
            get;
            set;
        }
        
        /// <summary>
        /// In-house ID бизнеса
        /// </summary>
        [DataMember(IsRequired = true)]
        public int? CrmOrganizationId { get; set; }
    }
}
