/*
 * Request contract naming the order to abort. OrganizationExternalId is required and OrderId is
 * optional. The card id, its type and OperationId are marked Obsolete but stay DataMembers, so
 * they are still read and written when present.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "JalneLioAbortRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
    public class JalneLioAbortRequestInfo
    {
        /// <summary>
        /// Идентификатор карты.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete]
        public string CardExternalId { get; set; }

        /// <summary>
        /// Тип идентификатора карты.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete]
        public JalneLioExternalIdType CardExternalIdType { get; set; }

        /// <summary>
        /// Идентификатор организации (внешний код).
        /// </summary>
        [DataMember(IsRequired = true)]
        public string OrganizationExternalId { get; set; }

        /// <summary>
        /// Идентификатор операции, которую следует отменить.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Obsolete]
        public Guid OperationId { get; set; }

        /// <summary>
        /// Внешний идентификатор заказа в CRM.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OrderId { get; set; }

        /// <summary>
        /// The text includes only the organization and order ids, so no card identifier appears in
        /// it. A null OrderId prints as nothing after its label, for example org:42, orderId:.
        /// </summary>
        public override string ToString()
        {
            return "org:" + OrganizationExternalId + ", orderId:" + OrderId;
        }
    }
}
