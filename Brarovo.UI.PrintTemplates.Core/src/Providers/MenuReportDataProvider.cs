/*
 * Turns menu report records into print models. Each entry of the inherited Containers holds
 * records (Key) and report settings (Value), and each entry yields one ModelMenuReport. The
 * settings' selected department is both the report's department and the department for every
 * product conversion. A caller-supplied map of product outcome strings fills each item's
 * ProductOut, and groups are found by climbing the product's parent chain.
 */
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports.MenuReport;
using System;
using System.Collections.Generic;
using Brarovo.Common.Models;
using Brarovo.Framework.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class MenuReportDataProvider : TemplateDataProvider<IMenuReportRecord, IMenuReportProperties>
    {
        /// <summary>
        /// Maps a product to its outcome text. The parameterless constructor supplies an empty map,
        /// so every item then gets an empty ProductOut.
        /// </summary>
        private readonly IDictionary<Product, string> productsOutcomes;

        public MenuReportDataProvider() : this(null, null, new Dictionary<Product, string>()) { }
        public MenuReportDataProvider(List<IMenuReportRecord> items, IMenuReportProperties properties, IDictionary<Product, string> productsOutcomes) : base(items, properties)
        {
            this.productsOutcomes = productsOutcomes;
        }

        public override List<IModelTemplate> ConvertToModels()
        {
            var res = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelMenuReport();
                var containerKey = container.Key;
                var containerValue = container.Value;
                Department department = containerValue.SelectedDepartment;
                model.Properties.Date = containerValue.Date;
                model.Properties.PriceCategory = containerValue.UserSelectedPriceCategory.ToModelClientPriceCategory();
                model.Properties.Department = department.ToModelDepartment();
                model.Properties.Schedules = containerValue.ScheduleNames;
                foreach (var recordItem in containerKey)
                {
                    var product = recordItem.ProductSizeKey.Product;
                    // Each item takes its size from the record's size key and its department from
                    // the report. A record with no next-price date gets NextPrice 0 and
                    // NextPriceDate DateTime.MaxValue, whatever NextPrice holds; with a date, both
                    // values pass through unchanged. Products missing from the outcome map get an
                    // empty ProductOut.
                    var item = new ModelMenuReportItem
                    {
                        Product = product.ToModelProduct(recordItem.ProductSizeKey.ProductSize, department),
                        ScheduleName = recordItem.ScheduleName,
                        SchedulePeriods = recordItem.SchedulePeriods,
                        Price = recordItem.Price,
                        NextPrice = recordItem.NextPriceDate==null ? 0 : recordItem.NextPrice,
                        NextPriceDate = recordItem.NextPriceDate ?? DateTime.MaxValue,
                        DocumentNumber = recordItem.DocumentNumber,
                        ProductOut = productsOutcomes.GetOrDefault(product, string.Empty),
                        Group = GetGroup(product),
                        Type = product.Type.ToModelProductType(),
                        AccountingCategory = product.AccountingCategory.ToModelAccountingCategory(),
                        PlaceType = product.PlaceType.ToModelCookingPlaceType(),
                        MainUnit = product.MainUnit.ToModelMeasureUnit(),
                        Category = product.Category.ToModelProductCategory(),
                        TaxCategory = product.TaxCategory.ToModelTaxCategory(),
                        ProductTypeForCooking = product.ProductTypeForCooking.ToModelProductTypeForCooking(),
                        CookingType = product.CookingType.ToModelCookingType(),
                        SourceNature = product.SourceNature.ToModelSourceNature()
                    };
                    model.Items.Add(item);
                }
                res.Add(model);
            }
            return res;
        }

        /// <summary>
        /// The search starts at the product's parent, not the product itself, and climbs until a
        /// group has IncludeInReportExt set. For product → A (false) → B (true), the result is B's
        /// model. If no ancestor is flagged, the loop runs off the top and returns null.
        /// </summary>
        private ModelProductGroup GetGroup(Product product)
        {
            var currentGroup = product.Parent;

            while (currentGroup != null && !currentGroup.IncludeInReportExt)
            {
                currentGroup = currentGroup.Parent;
            }

            return currentGroup != null ? currentGroup.ToModelProductGroup() : null;
        }
    }
}
