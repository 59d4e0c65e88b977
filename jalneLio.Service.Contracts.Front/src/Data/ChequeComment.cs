/*
 * Cheque comment contract built from a list of ChequeCommentItem lines. The constructor starts the
 * list empty, and Items must be present when the contract is read back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "ChequeComment", Namespace = "Brarovo.Card.Presentation.DTO")]
    [Obsolete("From version 3.0.3")]
    public class ChequeComment
    {
        public ChequeComment()
        {
            Items = new List<ChequeCommentItem>();
        }

        [DataMember(IsRequired = true)]
        public IList<ChequeCommentItem> Items { get; set; } 
    }
}
