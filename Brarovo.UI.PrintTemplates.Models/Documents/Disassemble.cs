using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Disassemble
{
    public class ModelDisassemble : ModelTemplate
    {
        public ModelDisassemble()
            : base(TemplateModelType.Disassemble)
        {
            Properties = new ModelDisassembleProperties();
            Items = new List<ModelDisassembleItem>();
        }

        public ModelDisassembleProperties Properties { get; private set; }

        public List<ModelDisassembleItem> Items { get; private set; }
    }

    public class ModelDisassembleProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore StoreFrom { get; set; }

        public ModelStore StoreTo { get; set; }

        public decimal SumTotal { get; set; }

        public BaseModelDocumentItem ProductInfo { get; set; }
    }

    public class ModelDisassembleItem : BaseModelDocumentItem
    {
    }
}
