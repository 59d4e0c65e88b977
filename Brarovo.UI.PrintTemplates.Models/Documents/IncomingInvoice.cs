using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice
{
    public class ModelIncomingInvoice : ModelTemplate
    {
        public ModelIncomingInvoice()
            : base(TemplateModelType.IncomingInvoice)
        {
            Properties = new ModelIncomingInvoiceProperties();
            Items = new List<ModelIncomingInvoiceItem>();
        }

        public ModelIncomingInvoiceProperties Properties { get; private set; }

        public List<ModelIncomingInvoiceItem> Items { get; private set; }
    }

    public class ModelIncomingInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string IncomingNumber { get; set; }

        public string Comment { get; set; }

        public ModelUser Supplier { get; set; }

        public ModelStore DefaultStore { get; set; }

        public ModelUser Employee { get; set; }

        public string InvoiceText { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateDue { get; set; }

        public string TransportInvoiceNumber { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelIncomingInvoiceItem : BaseModelInvoiceItem
    {
        public decimal ActualAmount { get; set; }

        public decimal PriceWithoutVat { get; set; }

        public decimal ProductSalePrice { get; set; }

        public ModelProduct SupplierProduct { get; set; }
    }
}
