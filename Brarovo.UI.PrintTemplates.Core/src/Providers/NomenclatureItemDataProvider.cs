/*
 * Converts nomenclature item data into print models: either one ModelNomenclatureItem per datum
 * or, in report mode, a single ModelNomenclatureReport built from those per-item models.
 * ConvertToModel does the per-item work from the datum's product, size, department and allergen
 * groups. ConvertToReportModel regroups the finished item models into report rows. The isReport
 * flag chosen at construction decides which shape ConvertToModels returns.
 */
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;
using Brarovo.UI.PrintTemplates.Models.Reports.NomenclatureReport;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Framework.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class NomenclatureItemDataProvider : ITemplateDataProvider
    {
        private readonly IEnumerable<INomenclatureItemData> nomenclatureItemData;
        /// <summary>
        /// When true, ConvertToModels returns the single report model instead of one model per
        /// datum.
        /// </summary>
        private readonly bool isReport;

        public NomenclatureItemDataProvider(IEnumerable<INomenclatureItemData> nomenclatureItemData, bool isReport)
        {
            this.nomenclatureItemData = nomenclatureItemData;
            this.isReport = isReport;
        }

        /// <summary>
        /// Turns the one datum into a sequence with AsSequence and delegates to the sequence
        /// constructor.
        /// </summary>
        public NomenclatureItemDataProvider(INomenclatureItemData nomenclatureItemDatum, bool isReport) : this(nomenclatureItemDatum.AsSequence(), isReport)
        {
        }

        /// <summary>
        /// Counts the input data by enumerating the sequence on every call, so a lazily built
        /// sequence is evaluated again each time.
        /// </summary>
        public int ModelCount => nomenclatureItemData.Count();

        private IModelTemplate ConvertToModel(INomenclatureItemData nomenclatureItemDatum)
        {
            var res = new ModelNomenclatureItem();

            var product = nomenclatureItemDatum.Product;
            var productSize = nomenclatureItemDatum.ProductSize;
            var allergenGroups = nomenclatureItemDatum.AllergenGroups;
            var department = nomenclatureItemDatum.Department;

            res.NomenclatureItem.Product = product.ToModelProduct(productSize, department);
            res.NomenclatureItem.CookWithMainDish = product.CookWithMainDish;
            res.NomenclatureItem.CanSetOpenPrice = product.CanSetOpenPrice;
            // Allergen groups are sorted by Code and joined by their ToString text with
            // JoinWithComma. A null collection gives an empty string.
            res.NomenclatureItem.AllergenGroupsFull =
                allergenGroups == null
                    ? string.Empty
                    : allergenGroups
                        .OrderBy(group => group.Code)
                        .Select(group => group.ToString())
                        .JoinWithComma();
            // A product with no parent gets an empty group name rather than null.
            res.NomenclatureItem.ProductGroupName = product.Parent == null ? string.Empty : product.Parent.Name.Local;
            var nutritionValue = product.GetNutritionValue(productSize, department);
            // Missing nutrition amounts count as zero, and each amount is multiplied by 10 and by
            // the product's UnitWeightMultiplier. For example, a fat amount of 1.5 with a
            // multiplier of 2 gives 30.
            res.NomenclatureItem.FatAmountFull = nutritionValue.FatAmount.GetValueOrDefault() * 10 * product.UnitWeightMultiplier;
            res.NomenclatureItem.FiberAmountFull = nutritionValue.FiberAmount.GetValueOrDefault() * 10 * product.UnitWeightMultiplier;
            res.NomenclatureItem.CarbohydrateAmountFull = nutritionValue.CarbohydrateAmount.GetValueOrDefault() * 10 * product.UnitWeightMultiplier;
            res.NomenclatureItem.EnergyAmountFull = nutritionValue.EnergyAmount.GetValueOrDefault() * 10 * product.UnitWeightMultiplier;
            res.NomenclatureItem.ProductSize = productSize.ToModelProductSize();
            foreach (var notNullableModifier in product.NotNullableModifiers)
            {
                var modifier = notNullableModifier.ToModelModifier();
                res.Modifiers.Add(modifier);
            }
            foreach (var container in product.Containers)
            {
                res.Containers.Add(container.ToModelContainer());
            }
            // Barcodes may be null and are then skipped; otherwise the values of the collection
            // are converted.
            if (product.Barcodes != null)
            {
                foreach (var barcodeContainer in product.Barcodes.Values)
                {
                    res.Barcodes.Add(barcodeContainer.ToModelBarcodeContainer());
                }
            }
            // Supplier products are converted with the item's own size and department. Food value
            // products below get no size, only the department.
            foreach (var supplierInfo in nomenclatureItemDatum.SupplierInfos)
            {
                res.SupplierInfos.Add(new ModelNomenclatureItemSupplierInfo
                {
                    Product = supplierInfo.Product.ToModelProduct(productSize, department),
                    Supplier = supplierInfo.Supplier.ToModelUser(),
                    Price = supplierInfo.Price,
                    Container = supplierInfo.Container.ToModelContainer()
                });
            }
            foreach (var foodValues in nomenclatureItemDatum.FoodValueRecords)
            {
                res.FoodValues.Add(new ModelNomenclatureItemFoodValue
                {
                    Product = foodValues.Product.ToModelProduct(null, department),
                    Amount = foodValues.Amount,
                    Fat = foodValues.Fat,
                    Fiber = foodValues.Fiber,
                    Calories = foodValues.Calories,
                    Carbonhidrates = foodValues.Carbonhidrates,
                    FatOut = foodValues.FatOut,
                    FiberOut = foodValues.FiberOut,
                    CarbonhidratesOut = foodValues.CarbonhidratesOut,
                    CaloriesOut = foodValues.CaloriesOut
                });
            }
            return res;
        }

        /// <summary>
        /// Only ModelNomenclatureItem entries are taken, so any other templates in the input are
        /// ignored. Each one becomes a report row holding the item's collections and
        /// NomenclatureItem. CommonReportProperties.Fill runs before any rows are added. An empty
        /// input still yields one report with no rows.
        /// </summary>
        private static IModelTemplate ConvertToReportModel(IEnumerable<IModelTemplate> modelTemplates)
        {
            var res = new ModelNomenclatureReport();
            res.CommonReportProperties.Fill();
            foreach (var modelTemplate in modelTemplates.OfType<ModelNomenclatureItem>())
            {
                var item = new ModelNomenclatureReportItem
                {
                    Barcodes = modelTemplate.Barcodes,
                    Containers = modelTemplate.Containers,
                    FoodValues = modelTemplate.FoodValues,
                    Modifiers = modelTemplate.Modifiers,
                    NomenclatureItem = modelTemplate.NomenclatureItem,
                    SupplierInfos = modelTemplate.SupplierInfos
                };
                res.NomenclatureItems.Add(item);
            }
            return res;
        }

        public List<IModelTemplate> ConvertToModels()
        {
            var res = nomenclatureItemData.Select(ConvertToModel).ToList();

            if (!isReport)
                return res;

            // Every item model is built first. In report mode they are then folded into one
            // report, which is wrapped with AsSequence into the returned list.
            return ConvertToReportModel(res).AsSequence().ToList();
        }
    }
}
