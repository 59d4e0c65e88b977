/*
 * Turns assembly chart records into ModelAssemblyChart template models. The records come in as a
 * sequence; the single-record constructor wraps one record with AsSequence. ConvertToModels maps
 * each record through ConvertToModel. That method copies the header fields, converts the product
 * and department with ConverterToEntity, and builds one item line per entry in Items, including
 * cost figures derived from the record's per-product cost price.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class AssemblyChartDataProvider : ITemplateDataProvider
    {
        /// <summary>
        /// Holds the sequence reference as given. ModelCount and ConvertToModels each enumerate it
        /// again, so a lazy sequence is evaluated once per call.
        /// </summary>
        private readonly IEnumerable<IAssemblyChartData> assemblyChartData;

        public AssemblyChartDataProvider(IEnumerable<IAssemblyChartData> assemblyChartData)
        {
            this.assemblyChartData = assemblyChartData;
        }

        public AssemblyChartDataProvider(IAssemblyChartData assemblyChartDatum)
            : this(assemblyChartDatum.AsSequence())
        {
        }

        /// <summary>
        /// Counts by enumerating the stored sequence, so each read walks it in full.
        /// </summary>
        public int ModelCount
        {
            get { return assemblyChartData.Count(); }
        }

        private IModelTemplate ConvertToModel(IAssemblyChartData assemblyChartDatum)
        {
            var result = new ModelAssemblyChart();
            // The header product is converted with its size and the chart's department.
            result.AssemblyChart.Product =
                ConverterToEntity.ToModelProduct(assemblyChartDatum.ProductSizeKey.Product,
                    assemblyChartDatum.ProductSizeKey.ProductSize, assemblyChartDatum.Department);
            // Becomes an empty string when the key has no size, so templates never receive null
            // here.
            result.AssemblyChart.ProductSizeName = assemblyChartDatum.ProductSizeKey.ProductSize == null
                ? string.Empty
                : assemblyChartDatum.ProductSizeKey.ProductSize.NameLocal;
            result.AssemblyChart.ProductNameWithSize = assemblyChartDatum.ProductSizeKey.ToString();
            result.AssemblyChart.Department = ConverterToEntity.ToModelDepartment(assemblyChartDatum.Department);
            result.AssemblyChart.FullOut = assemblyChartDatum.FullOut;
            result.AssemblyChart.AssembledAmount = assemblyChartDatum.AssembledAmount;
            result.AssemblyChart.TechnologyDescription = assemblyChartDatum.TechnologyDescription;
            result.AssemblyChart.Appearance = assemblyChartDatum.Appearance;
            result.AssemblyChart.Organoleptic = assemblyChartDatum.Organoleptic;
            result.AssemblyChart.OutputComment = assemblyChartDatum.OutputComment;
            result.AssemblyChart.AllergenGroups = assemblyChartDatum.AllergenGroups;
            result.AssemblyChart.AllergenGroupsFull = assemblyChartDatum.AllergenGroupsFull;
            result.AssemblyChart.LeaderName = assemblyChartDatum.LeaderName;
            result.AssemblyChart.TechnologistName = assemblyChartDatum.TechnologistName;
            result.AssemblyChart.WorksManager = assemblyChartDatum.WorksManager;
            // ToShortDateString formats with the current culture, so the printed date follows the
            // machine's regional settings.
            result.AssemblyChart.ACStartDate = assemblyChartDatum.ACStartDate.ToShortDateString();
            result.AssemblyChart.NomenclatureCode = assemblyChartDatum.NomenclatureCode;
            result.AssemblyChart.FatPer100Gramm = assemblyChartDatum.FatPer100Gramm;
            result.AssemblyChart.CarbohydratePer100Gramm = assemblyChartDatum.CarbohydratePer100Gramm;
            result.AssemblyChart.FiberPer100Gramm = assemblyChartDatum.FiberPer100Gramm;
            result.AssemblyChart.CaloriesPer100Gramm = assemblyChartDatum.CaloriesPer100Gramm;
            result.AssemblyChart.JurPerson = assemblyChartDatum.JurPerson;
            result.AssemblyChart.Departments = assemblyChartDatum.Departments;
            result.AssemblyChart.CustomOutString = assemblyChartDatum.CustomOutString;
            foreach (var item in assemblyChartDatum.Items)
            {
                // Item products are converted with a null size but with the header's department,
                // so every line uses one department.
                var itemLine =
                    new ModelAssemblyChartItem
                    {
                        Product = ConverterToEntity.ToModelProduct(item.Product, null, assemblyChartDatum.Department),
                        TreeLevel = new ModelTreeLevel(item.TreeLevel),
                        Package = ConverterToEntity.ToModelContainer(item.Package),
                        PackageCount = item.PackageCount,
                        AmountIn = item.AmountIn,
                        AmountInMU = item.AmountInMU,
                        AmountMiddleMU = item.AmountMiddleMU,
                        AmountOutMU = item.AmountOutMU,
                        AmountInGrammOnePortion = item.AmountInGrammOnePortion,
                        AmountMiddleGrammOnePortion = item.AmountMiddleGrammOnePortion,
                        AmountOutGrammOnePortion = item.AmountOutGrammOnePortion,
                        ColdLossPercent = item.ColdLossPercent,
                        HotLossPercent = item.HotLossPercent,
                        AllergenGroups = item.AllergenGroups,
                        AllergenGroupsFull = item.AllergenGroupsFull,
                        AmountMiddle = item.AmountMiddle,
                        AmountOut = item.AmountOut,
                        AmountPerPortion = item.AmountPerPortion,
                        TechnologyString = item.TechnologyString,
                        ItemId = item.ItemId,
                        ItemParentId = item.ItemParentId,
                        LossesCount = item.LossesCount,
                        LossesPercent = item.LossesPercent,
                        Number = item.Number,
                        DateInterval = item.DateInterval
                    };
                // Takes the unit cost for this line's product from the parent record. Its Value is
                // nullable, and a missing value is stored as 0 through GetValueOrDefault.
                var costPricePerUnit = assemblyChartDatum.GetCostPricePerUnit(item.Product);
                itemLine.CostPricePerUnit = costPricePerUnit.Value.GetValueOrDefault();
                // The line cost is derived from the unit cost and AmountIn through Multiply. Like
                // the unit cost, a missing result becomes 0.
                var costPrice = costPricePerUnit.Multiply(item.AmountIn);
                itemLine.CostPrice = costPrice.Value.GetValueOrDefault();
                // Skipping a zero AmountInMU avoids a division by zero. In that case
                // CostPricePerMassUnit is not assigned here.
                if (item.AmountInMU != decimal.Zero)
                {
                    itemLine.CostPricePerMassUnit = costPrice.Divide(item.AmountInMU).Value.GetValueOrDefault();
                }
                // Lines are appended in the order of assemblyChartDatum.Items, so the printed
                // order follows the source.
                result.AssemblyChartItem.Add(itemLine);
            }
            return result;
        }

        /// <summary>
        /// ToList forces every conversion to happen here, once. The result holds one model per
        /// record, in the same order.
        /// </summary>
        public List<IModelTemplate> ConvertToModels()
        {
            return assemblyChartData.Select(ConvertToModel).ToList();
        }
    }
}
