using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Writeoff
{
    public class ModelWriteoff : ModelTemplate
    {
        public ModelWriteoff()
            : base(TemplateModelType.Writeoff)
        {
            Properties = new ModelWriteoffProperties();
            Items = new List<ModelWriteoffItem>();
        }

        public ModelWriteoffProperties Properties { get; private set; }

        public List<ModelWriteoffItem> Items { get; private set; }
    }

    public class ModelWriteoffProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore DefaultStore { get; set; }

        public ModelStore StoreTo { get; set; }

        public ModelAccount AccountTo { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelWriteoffItem : BaseModelDocumentItem
    {
        public decimal AmountFrom { get; set; }

        public decimal AmountTo { get; set; }
    }
}
