using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice
{
    public class ModelReturnedInvoice : ModelTemplate
    {
        public ModelReturnedInvoice()
            : base(TemplateModelType.ReturnedInvoice)
        {
            Properties = new ModelReturnedInvoiceProperties();
            Items = new List<ModelReturnedInvoiceItem>();
        }

        public ModelReturnedInvoiceProperties Properties { get; private set; }

        public List<ModelReturnedInvoiceItem> Items { get; private set; }
    }

    public class ModelReturnedInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore DefaultStore { get; set; }

        public ModelAccount AccountTo { get; set; }

        public ModelUser Supplier { get; set; }

        public string Invoice { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelReturnedInvoiceItem : BaseModelInvoiceItem
    {
        public decimal PriceWithoutVat { get; set; }
    }
}
