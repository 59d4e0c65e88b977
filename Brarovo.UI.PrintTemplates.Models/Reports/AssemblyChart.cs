using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart
{
    public class ModelAssemblyChart : ModelTemplate
    {
        public ModelAssemblyChart()
            : base(TemplateModelType.AssemblyChart)
        {
            AssemblyChart = new ModelAssemblyChartProperties();
            AssemblyChartItem = new List<ModelAssemblyChartItem>();
        }

        public ModelAssemblyChartProperties AssemblyChart { get; private set; }

        public List<ModelAssemblyChartItem> AssemblyChartItem { get; private set; }
    }

    public class ModelAssemblyChartProperties
    {
        public ModelProduct Product { get; set; }

        public string ProductSizeName { get; set; }

        public string ProductNameWithSize { get; set; }

        public ModelDepartment Department { get; set; }

        public decimal FullOut { get; set; }

        public decimal AssembledAmount { get; set; }

        public string TechnologyDescription { get; set; }

        public string Appearance { get; set; }

        public string Organoleptic { get; set; }

        public string OutputComment { get; set; }

        public string AllergenGroups { get; set; }

        public string AllergenGroupsFull { get; set; }

        public string LeaderName { get; set; }

        public string TechnologistName { get; set; }

        public string WorksManager { get; set; }

        public string ACStartDate { get; set; }

        public string NomenclatureCode { get; set; }

        public decimal FatPer100Gramm { get; set; }

        public decimal CarbohydratePer100Gramm { get; set; }

        public decimal FiberPer100Gramm { get; set; }

        public decimal CaloriesPer100Gramm { get; set; }

        public string JurPerson { get; set; }

        public string Departments { get; set; }

        public string CustomOutString { get; set; }
    }

    public class ModelAssemblyChartItem
    {
        public ModelProduct Product { get; set; }

        public ModelTreeLevel TreeLevel { get; set; }

        public ModelContainer Package { get; set; }

        public decimal PackageCount { get; set; }

        public decimal AmountIn { get; set; }

        public decimal AmountInMU { get; set; }

        public decimal AmountMiddleMU { get; set; }

        public decimal AmountOutMU { get; set; }

        public decimal AmountInGrammOnePortion { get; set; }

        public decimal AmountMiddleGrammOnePortion { get; set; }

        public decimal AmountOutGrammOnePortion { get; set; }

        public decimal ColdLossPercent { get; set; }

        public decimal HotLossPercent { get; set; }

        public string AllergenGroups { get; set; }

        public string AllergenGroupsFull { get; set; }

        public decimal AmountMiddle { get; set; }

        public decimal AmountOut { get; set; }

        public decimal AmountPerPortion { get; set; }

        public string TechnologyString { get; set; }

        public int ItemId { get; set; }

        public int ItemParentId { get; set; }

        public decimal LossesCount { get; set; }

        public decimal LossesPercent { get; set; }

        public int Number { get; set; }

        public string DateInterval { get; set; }

        public decimal CostPricePerUnit { get; set; }

        public decimal CostPrice { get; set; }

        public decimal CostPricePerMassUnit { get; set; }
    }

    public class ModelTreeLevel
    {
        public ModelTreeLevel(int level)
        {
            Level = level;
        }

        public int Level { get; private set; }
    }
}
