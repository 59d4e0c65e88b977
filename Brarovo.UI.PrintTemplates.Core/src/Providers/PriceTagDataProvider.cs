/*
 * Builds price-tag print models. Each entry of the inherited Containers pairs price-tag records
 * (Key) with settings (Value) and yields one ModelPriceTag. The tag's date, legal entity and
 * department come from the settings, and each record adds one item.
 */
using System.Collections.Generic;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports;
using Brarovo.UI.PrintTemplates.Models.Reports.PriceTag;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class PriceTagDataProvider : TemplateDataProvider<IPriceTagRecord, IPriceTagProperties>
    {
        public PriceTagDataProvider() : this(null, null) { }
        public PriceTagDataProvider(List<IPriceTagRecord> items, IPriceTagProperties properties) : base(items, properties) { }

        public override List<IModelTemplate> ConvertToModels()
        {
            var res = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelPriceTag();
                var containerKey = container.Key;
                var containerValue = container.Value;
                // The settings' department entity is both the report's department and the
                // department used to convert every product at the record's own size.
                var department = containerValue.DepartmentEntity;
                model.Properties.Date = containerValue.Date;
                model.Properties.JurPerson = containerValue.JurPerson.ToModelJurPerson();
                model.Properties.DepartmentEntity = department.ToModelDepartment();
                foreach (var data in containerKey)
                {
                    // A record without a price prints as zero rather than being skipped.
                    var item = new ModelPriceTagItem
                    {
                        Product = data.Product.ToModelProduct(data.ProductSize, department),
                        ProductSize = data.ProductSize.ToModelProductSize(),
                        Price = data.Price ?? decimal.Zero
                    };
                    model.Items.Add(item);
                }
                res.Add(model);
            }
            return res;
        }
    }
}
