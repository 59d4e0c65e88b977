/*
 * Data contracts for a street and for user wallets, serialized under the
 * Brarovo.Card.Presentation.DTO namespace. UserWallet embeds a Wallet together with a decimal
 * Balance, and its ToString builds on Wallet.ToString, so one UserWallet line also shows the
 * wallet's Id, Name and IsActive.
 */
namespace jalneLio.Service.Contracts.Front.Data
{
    using System;
    using System.Runtime.Serialization;

    #region IC-5
    [DataContract(Name = @"Street", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class Street
    {
        /// <summary>
        /// Street members carry explicit lower-camel-case wire names, so renaming a property leaves
        /// the contract unchanged, but editing a Name value breaks compatibility with existing
        /// messages.
        /// </summary>
        [DataMember(Name = @"id", IsRequired = true)]
        public Guid Id { get; set; }

        [DataMember(Name = @"cityId", IsRequired = false)]
        public Guid CityId { get; set; }

        [DataMember(Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = @"deleted", IsRequired = false)]
        public bool Deleted { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
    #endregion

    #region IC-116
    [DataContract(Name = @"UserWallet", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public sealed class UserWallet
    {
        [DataMember(IsRequired = true)]
        public Guid Id { get; set; }

        [DataMember(IsRequired = true)]
        public Wallet Wallet { get; set; }

        [DataMember(IsRequired = true)]
        public decimal Balance { get; set; }

        public override string ToString()
        {
            // string.Format writes a null argument as empty text, so a UserWallet without a Wallet
            // prints "Wallet:, " instead of throwing.
            return string.Format("Id:{0}, Wallet:{1}, Balance:{2}", Id, Wallet, Balance);
        }
    }

    [DataContract(Name = @"Wallet", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public sealed class Wallet
    {
        [DataMember(IsRequired = true)]
        public Guid Id { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        public bool IsActive { get; set; }

        public override string ToString()
        {
            return string.Format("Id:{0}, Name:{1}, IsActive:{2}", Id, Name, IsActive);
        }
    }
    #endregion
}
