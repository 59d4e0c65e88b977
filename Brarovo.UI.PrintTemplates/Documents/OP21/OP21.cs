using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Documents.OP21
{
    /// <summary>
    /// The heading of an OP-21 act (kitchen products sold or released): of a document, or of a period.
    /// </summary>
    public class OP21TemplateProperties : TemplateProperties
    {
        public OP21TemplateProperties(PrintTemplateHeaderSettings header, string number, DateTime date, string operationType, bool isSales)
            : base(header, date, number)
        {
            Number = number;
            Date = date;
            OperationType = operationType;
            IsSales = isSales;
        }

        public OP21TemplateProperties(PrintTemplateHeaderSettings header, string period)
            : base(header, period)
        {
            Period = period;
        }

        public string Number { get; private set; }

        public DateTime? Date { get; private set; }

        public string Period { get; private set; }

        public string OperationType { get; private set; }

        /// <summary>
        /// Whether the products were sold (the act then has prices and sums).
        /// </summary>
        public bool IsSales { get; private set; }
    }

    /// <summary>
    /// A row of an OP-21 act: the amount of a product, in packages too, at cost and, when sold, at price.
    /// </summary>
    public class OP21TemplateItem
    {
        public OP21TemplateItem(string product, string productCode, decimal amountInMeasureUnit, decimal packageAmount, decimal costPrice, decimal costWhole, decimal price, decimal costPriceSummary)
        {
            Product = product;
            ProductCode = productCode;
            AmountInMeasureUnit = amountInMeasureUnit;
            PackageAmount = packageAmount;
            CostPrice = costPrice;
            CostWhole = costWhole;
            Price = price;
            CostPriceSummary = costPriceSummary;
        }

        public OP21TemplateItem(string product, string productCode, decimal amountInMeasureUnit, decimal costPrice, decimal costWhole)
            : this(product, productCode, amountInMeasureUnit, 0, costPrice, costWhole, 0, 0)
        {
        }

        public string Product { get; private set; }

        public string ProductCode { get; private set; }

        public decimal AmountInMeasureUnit { get; private set; }

        public decimal PackageAmount { get; private set; }

        /// <summary>
        /// The cost of a unit.
        /// </summary>
        public decimal CostPrice { get; private set; }

        /// <summary>
        /// The cost of the whole amount.
        /// </summary>
        public decimal CostWhole { get; private set; }

        public decimal Price { get; private set; }

        /// <summary>
        /// The sum at the sale price.
        /// </summary>
        public decimal CostPriceSummary { get; private set; }
    }

    /// <summary>
    /// The OP-21 acts.
    /// </summary>
    public class OP21MultiReportFactory : MultiReportFactory<OP21TemplateProperties, OP21TemplateItem>
    {
        public OP21MultiReportFactory(SortedDictionary<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> data)
            : base("OP-21", data,
                "OP-21 act {Properties.Number} {Properties.Date}{Properties.Period} {Properties.OperationType}",
                "Product | Code | Amount | Packages | Cost price | Cost | Price | Sum",
                "{Items.Product} | {Items.ProductCode} | {Items.AmountInMeasureUnit} | {Items.PackageAmount} | {Items.CostPrice} | {Items.CostWhole} | {Items.Price} | {Items.CostPriceSummary}")
        {
        }
    }
}
