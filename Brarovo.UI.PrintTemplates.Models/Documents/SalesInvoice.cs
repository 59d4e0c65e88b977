using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice
{
    public class ModelSalesInvoice : ModelTemplate
    {
        public ModelSalesInvoice()
            : base(TemplateModelType.SalesInvoice)
        {
            Properties = new ModelSalesInvoiceProperties();
            Items = new List<ModelSalesInvoiceItem>();
        }

        public ModelSalesInvoiceProperties Properties { get; private set; }

        public List<ModelSalesInvoiceItem> Items { get; private set; }
    }

    public class ModelSalesInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore DefaultStore { get; set; }

        public ModelAccount AccountRevenue { get; set; }

        public ModelAccount AccountTo { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelSalesInvoiceItem : BaseModelInvoiceItem
    {
    }
}
