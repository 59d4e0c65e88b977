using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice
{
    public class ModelOutgoingInvoice : ModelTemplate
    {
        public ModelOutgoingInvoice()
            : base(TemplateModelType.OutgoingInvoice)
        {
            Properties = new ModelOutgoingInvoiceProperties();
            Items = new List<ModelOutgoingInvoiceItem>();
        }

        public ModelOutgoingInvoiceProperties Properties { get; private set; }

        public List<ModelOutgoingInvoiceItem> Items { get; private set; }
    }

    public class ModelOutgoingInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore DefaultStore { get; set; }

        public string ListOfStores { get; set; }

        public ModelCounteragentType BuyerType { get; set; }

        public ModelUser Buyer { get; set; }

        public decimal BuyerBalance { get; set; }

        public ModelAccount AccountRevenue { get; set; }

        public ModelAccount AccountTo { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }

        public DateTime? DueDate { get; set; }

        public DateTime? PaymentDate { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelOutgoingInvoiceItem : BaseModelInvoiceItem
    {
        public ModelProductSize ProductSize { get; set; }

        public decimal PriceWithoutVat { get; set; }

        public string Comment { get; set; }

        public decimal ProductSalePrice { get; set; }
    }
}
