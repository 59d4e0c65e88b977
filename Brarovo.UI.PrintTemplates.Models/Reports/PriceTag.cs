using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.PriceTag
{
    public class ModelPriceTag : ModelTemplate
    {
        public ModelPriceTag()
            : base(TemplateModelType.PriceTag)
        {
            Properties = new ModelPriceTagProperties();
            Items = new List<ModelPriceTagItem>();
        }

        public ModelPriceTagProperties Properties { get; private set; }

        public List<ModelPriceTagItem> Items { get; private set; }
    }

    public class ModelPriceTagProperties
    {
        public DateTime Date { get; set; }

        public ModelJurPerson JurPerson { get; set; }

        public ModelDepartment DepartmentEntity { get; set; }
    }

    public class ModelPriceTagItem
    {
        public ModelProduct Product { get; set; }

        public ModelProductSize ProductSize { get; set; }

        public decimal Price { get; set; }
    }
}
