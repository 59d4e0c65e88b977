using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    /// <summary>
    /// Result contract for user creation carrying one required Guid. Being non-nullable, an unset
    /// id travels as Guid.Empty rather than null.
    /// </summary>
    [DataContract]
    public class CreateUserResult
    {
        /// <summary>
        /// Идентификатор созданного логина. Будет пустым, если создание логина не было запрошено.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Guid LoginEntryId { get; set; }
    }
}
