/*
 * Contract for one line of a cheque comment: text, a size value, an alignment and a Url, all
 * optional on the wire. The text constructor sets only Text, leaving SizeOfText at zero and Align
 * at its enum default.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "ChequeCommentItem", Namespace = "Brarovo.Card.Presentation.DTO")]
    [Obsolete("From version 3.0.3")]
    public class ChequeCommentItem
    {
        public ChequeCommentItem()
        {
            
        }

        public ChequeCommentItem(string text)
        {
            Text = text;
        }

        [DataMember(IsRequired = false)]
        public int SizeOfText { get; set; }

        [DataMember(IsRequired = false)]
        public string Text { get; set; }

        [DataMember(IsRequired = false)]
        public ChequeCommentAlignType Align { get; set; }

        [DataMember(IsRequired = false)]
        public string Url { get; set; }
    }
}
