using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Transformation
{
    public class ModelTransformation : ModelTemplate
    {
        public ModelTransformation()
            : base(TemplateModelType.Transformation)
        {
            Properties = new ModelTransformationProperties();
            Items = new List<ModelTransformationItem>();
        }

        public ModelTransformationProperties Properties { get; private set; }

        public List<ModelTransformationItem> Items { get; private set; }
    }

    public class ModelTransformationProperties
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

    public class ModelTransformationItem : BaseModelDocumentItem
    {
    }
}
