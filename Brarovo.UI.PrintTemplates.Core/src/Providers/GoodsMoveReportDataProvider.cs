/*
 * Builds printable goods-movement report models. Each entry of the inherited Containers pairs a
 * set of GoodsMoveRecord rows (Key) with report settings (Value), and every entry becomes one
 * ModelGoodsMoveReport. The report's properties are copied from the settings. Each record then
 * becomes an item: its product is converted at the product's default size, and its eight movement
 * figures go through ToDataContainer.
 */
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class GoodsMoveReportDataProvider : TemplateDataProvider<GoodsMoveRecord, Common.Models.GoodsMoveReportProperties>
    {
        public GoodsMoveReportDataProvider() : this(null, null) { }
        public GoodsMoveReportDataProvider(List<GoodsMoveRecord> items, Common.Models.GoodsMoveReportProperties properties) : base(items, properties) { }

        public override List<IModelTemplate> ConvertToModels()
        {
            var res = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelGoodsMoveReport();
                var containerKey = container.Key;
                var containerValue = container.Value;
                model.Properties.DateFrom = containerValue.DateFrom;
                model.Properties.DateTo = containerValue.DateTo;
                model.Properties.Category = containerValue.Category.ToModelProductCategory();
                model.Properties.Stores = containerValue.Stores.Select(x => x.ToModelStore()).ToList();

                // A department is passed to product conversion only when the selected stores
                // resolve to exactly one distinct department entity. Two stores in the same
                // department give one entry, and that entry is used. Stores in two departments, or
                // no stores at all, give a count other than one and leave it null.
                DepartmentEntity departmentEntity = null;
                var hash = containerValue.Stores.Select(store => store.GetDepartmentEntity()).ToHashSet();
                if (hash.Count == 1)
                    departmentEntity = hash.Single();

                foreach (var data in containerKey)
                {
                    // The size comes from the product's default size, not from anything carried by
                    // the record.
                    var productSize = data.Product.DefaultSize;
                    var item = new ModelGoodsMoveReportItem
                    {
                        Product = data.Product.ToModelProduct(productSize, departmentEntity),
                        SalePrice = data.SalePrice,
                        MainUnit = data.Product.MainUnit.ToModelMeasureUnit(),
                        InventoryExcess = ToDataContainer(data.InventoryExcess),
                        InventoryShortage = ToDataContainer(data.InventoryShortage),
                        Invoice = ToDataContainer(data.Invoice),
                        RemainsStart = ToDataContainer(data.RemainsStart),
                        RemainsEnd = ToDataContainer(data.RemainsEnd),
                        Sale = ToDataContainer(data.Sale),
                        Transfer = ToDataContainer(data.Transfer),
                        Writeoff = ToDataContainer(data.Writeoff)
                    };
                    model.Items.Add(item);
                }
                res.Add(model);
            }
            return res;
        }

        /// <summary>
        /// A missing figure stays null, but each missing number inside a present figure becomes
        /// zero. So Amount 5, Nds null and Sum 100 become 5, 0 and 100.
        /// </summary>
        private ModelGoodsMoveReportItem.DataContainer ToDataContainer(GoodsMoveRecord.DataContainer value)
        {
            if (value == null)
                return null;

            return new ModelGoodsMoveReportItem.DataContainer
            {
                Amount = value.Amount ?? decimal.Zero,
                Nds = value.Nds ?? decimal.Zero,
                Sum = value.Sum ?? decimal.Zero
            };
        }
    }
}
