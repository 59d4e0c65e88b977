using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer
{
    public class ModelInternalTransfer : ModelTemplate
    {
        public ModelInternalTransfer()
            : base(TemplateModelType.InternalTransfer)
        {
            Properties = new ModelInternalTransferProperties();
            Items = new List<ModelInternalTransferItem>();
        }

        public ModelInternalTransferProperties Properties { get; private set; }

        public List<ModelInternalTransferItem> Items { get; private set; }
    }

    public class ModelInternalTransferProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore StoreFrom { get; set; }

        public ModelStore StoreTo { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelInternalTransferItem : BaseModelDocumentItem
    {
        public decimal AmountFrom { get; set; }

        public decimal AmountTo { get; set; }
    }
}
