/*
 * Settings contract with a single required flag, so a message lacking AuthorizationByClientEnabled
 * fails to deserialize.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "DeliverySettings", Namespace = "Brarovo.Card.Presentation.DTO")]
    public sealed class DeliverySettings
    {
        [DataMember(IsRequired = true)]
        public bool AuthorizationByClientEnabled { get; set; }
    }
}
