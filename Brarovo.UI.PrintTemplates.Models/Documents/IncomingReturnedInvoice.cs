using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.IncomingReturnedInvoice
{
    public class ModelIncomingReturnedInvoice : ModelTemplate
    {
        public ModelIncomingReturnedInvoice()
            : base(TemplateModelType.IncomingReturnedInvoice)
        {
            Properties = new ModelIncomingReturnedInvoiceProperties();
            Items = new List<ModelIncomingReturnedInvocieItem>();
        }

        public ModelIncomingReturnedInvoiceProperties Properties { get; private set; }

        public List<ModelIncomingReturnedInvocieItem> Items { get; private set; }
    }

    public class ModelIncomingReturnedInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore DefaultStore { get; set; }

        public ModelAccount AccountTo { get; set; }

        public ModelAccount RevenueAccount { get; set; }

        public ModelUser Supplier { get; set; }

        public string Invoice { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelIncomingReturnedInvocieItem : BaseModelInvoiceItem
    {
        public decimal IncomePricePerUnit { get; set; }

        public decimal IncomePriceSum { get; set; }
    }
}
