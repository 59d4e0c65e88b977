/*
 * User-creation request with camel-case wire names and the default contract name and namespace.
 * externalId and name must be present; because ExternalId is a nullable Guid, it may be sent as
 * nil but not omitted. The other fields, mainPhone included, may be left out and are then read as
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract]
    public class CreateUserRequest
    {
        [DataMember(Name = "externalId", IsRequired = true)]
        public Guid? ExternalId { get; set; }
        [DataMember(Name = "name", IsRequired = true)]
        public string Name { get; set; }
        [DataMember(Name = "surName", IsRequired = false)]
        public string SurName { get; set; }
        [DataMember(Name = "nick", IsRequired = false)]
        public string Nick { get; set; }
        [DataMember(Name = "comment", IsRequired = false)]
        public string Comment { get; set; }
        [DataMember(Name = "mainPhone")]
        public string MainPhone { get; set; }
        [DataMember(Name = "phones", IsRequired = false)]
        public string[] Phones { get; set; }
        [DataMember(Name = "email", IsRequired = false)]
        public string Email { get; set; }
    }
}
