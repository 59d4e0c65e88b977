/*
 * Delivery data contract in which only the external id, the delivery date and the DeliveryType
 * must be present. Every address part and extra detail may be omitted and then reads as null.
 * City, region and street are nested contracts with their own ids, while the house, building, flat
 * and the remaining details are free-text strings.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "Delivery", Namespace = "Brarovo.Card.Presentation.DTO")]
    public class Delivery
    {
        [DataMember(IsRequired = true)]
        public Guid ExternalId { get; set; }

        /// <summary>
        /// Serialized together with its DateTimeKind, so a local value and a UTC value for the same
        /// moment differ on the wire.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime DeliveryDate { get; set; }

        [DataMember(IsRequired = true)]
        public DeliveryType DeliveryType { get; set; }

        [DataMember(IsRequired = false)]
        public City AddressCity { get; set; }

        [DataMember(IsRequired = false)]
        public Region AddressRegion { get; set; }

        [DataMember(IsRequired = false)]
        public Street AddressStreet { get; set; }

        [DataMember(IsRequired = false)]
        public string AddressHouse { get; set; }

        [DataMember(IsRequired = false)]
        public string AddressBuilding { get; set; }

        [DataMember(IsRequired = false)]
        public string AddressFlat { get; set; }

        [DataMember(IsRequired = false)]
        public string SourceKey { get; set; }

        [DataMember(IsRequired = false)]
        public string Entrance { get; set; }

        [DataMember(IsRequired = false)]
        public string Floor { get; set; }

        [DataMember(IsRequired = false)]
        public string Doorphone { get; set; }

        [DataMember(IsRequired = false)]
        public string MarketingSource { get; set; }
    }
}
