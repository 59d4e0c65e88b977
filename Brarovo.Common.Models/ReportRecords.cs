using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// A line of the menu report: a product's size in the menu, its schedule and its price (and the next one).
    /// </summary>
    public interface IMenuReportRecord
    {
        ProductSizeKey ProductSizeKey { get; }

        string ScheduleName { get; }

        string SchedulePeriods { get; }

        decimal Price { get; }

        decimal NextPrice { get; }

        DateTime? NextPriceDate { get; }

        string DocumentNumber { get; }
    }

    /// <summary>
    /// What the menu report is made for: a department on a day, with a client price category.
    /// </summary>
    public interface IMenuReportProperties
    {
        Department SelectedDepartment { get; }

        DateTime Date { get; }

        ClientPriceCategory UserSelectedPriceCategory { get; }

        string ScheduleNames { get; }
    }

    /// <summary>
    /// An assembly chart (technological card) of a product's size in a department, as its editor shows it.
    /// </summary>
    public interface IAssemblyChartData
    {
        ProductSizeKey ProductSizeKey { get; }

        DepartmentEntity Department { get; }

        decimal FullOut { get; }

        decimal AssembledAmount { get; }

        string TechnologyDescription { get; }

        string Appearance { get; }

        string Organoleptic { get; }

        string OutputComment { get; }

        string AllergenGroups { get; }

        string AllergenGroupsFull { get; }

        string LeaderName { get; }

        string TechnologistName { get; }

        string WorksManager { get; }

        DateTime ACStartDate { get; }

        string NomenclatureCode { get; }

        decimal FatPer100Gramm { get; }

        decimal CarbohydratePer100Gramm { get; }

        decimal FiberPer100Gramm { get; }

        decimal CaloriesPer100Gramm { get; }

        string JurPerson { get; }

        string Departments { get; }

        string CustomOutString { get; }

        IEnumerable<AssemblyChartRecord> Items { get; }

        /// <summary>
        /// The cost of one unit of an ingredient.
        /// </summary>
        EvaluableDecimalValue GetCostPricePerUnit(Product product);
    }

    /// <summary>
    /// An ingredient line of an assembly chart: gross (in), after cold processing (middle) and net (out) amounts,
    /// in the product's unit (MU) and in grams for one portion, and the losses.
    /// </summary>
    public class AssemblyChartRecord
    {
        public Product Product { get; set; }

        public int TreeLevel { get; set; }

        public Container Package { get; set; }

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
    }

    /// <summary>
    /// A nomenclature item (a product's size in a department) as its card shows it: allergens, suppliers and
    /// the food values of its ingredients.
    /// </summary>
    public interface INomenclatureItemData
    {
        Product Product { get; }

        ProductSize ProductSize { get; }

        IEnumerable<AllergenGroup> AllergenGroups { get; }

        DepartmentEntity Department { get; }

        IEnumerable<SupplierInfo> SupplierInfos { get; }

        IEnumerable<FoodValueRecord> FoodValueRecords { get; }
    }

    /// <summary>
    /// A supplier of a product: the supplier's product, price and package.
    /// </summary>
    public class SupplierInfo
    {
        public Product Product { get; set; }

        public User Supplier { get; set; }

        public decimal Price { get; set; }

        public Container Container { get; set; }
    }

    /// <summary>
    /// The food values of an ingredient of a product: per 100 g, and (Out) for its amount in the product.
    /// </summary>
    public class FoodValueRecord
    {
        public Product Product { get; set; }

        public decimal Amount { get; set; }

        public decimal Fat { get; set; }

        public decimal Fiber { get; set; }

        public decimal Calories { get; set; }

        public decimal Carbonhidrates { get; set; }

        public decimal FatOut { get; set; }

        public decimal FiberOut { get; set; }

        public decimal CarbonhidratesOut { get; set; }

        public decimal CaloriesOut { get; set; }
    }
}
