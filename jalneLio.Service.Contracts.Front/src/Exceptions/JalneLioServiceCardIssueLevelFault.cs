/*
 * Service fault contract that adds two required-by-name decimal amounts, CardIssueLevel and
 * UserBalance, to the base fault's message and reason.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    [DataContract(Name = "JalneLioServiceCardIssueLevelFault", Namespace = "Brarovo.Card.Presentation.JalneLio")]
    public sealed class JalneLioServiceCardIssueLevelFault : JalneLioServiceFault
    {
        [DataMember(Name = "CardIssueLevel")]
        public decimal CardIssueLevel { get; set; }

        [DataMember(Name = "UserBalance")]
        public decimal UserBalance { get; set; }
    }
}
