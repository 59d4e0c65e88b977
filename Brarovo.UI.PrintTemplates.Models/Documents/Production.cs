using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Production
{
    public class ModelProduction : ModelTemplate
    {
        public ModelProduction()
            : base(TemplateModelType.Production)
        {
            Properties = new ModelProductionProperties();
            Items = new List<ModelProductionItem>();
        }

        public ModelProductionProperties Properties { get; private set; }

        public List<ModelProductionItem> Items { get; private set; }
    }

    public class ModelProductionProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore StoreFrom { get; set; }

        public ModelStore StoreTo { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelProductionItem : BaseModelDocumentItem
    {
        public decimal AmountFrom { get; set; }

        public decimal AmountTo { get; set; }
    }
}
