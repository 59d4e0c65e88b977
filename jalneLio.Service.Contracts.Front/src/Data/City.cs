/*
 * City contract with the lower-case wire names id, name and deleted, all required when read back.
 * ToString returns Name alone, so it is null for a city without a name.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "City", Namespace = "Brarovo.Card.Presentation.DTO")]
    public class City
    {
        [DataMember(Name = "id", IsRequired = true)]
        public Guid Id { get; set; }

        [DataMember(Name = "name", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = "deleted", IsRequired = true)]
        public bool Deleted { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
