using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Reports.Vintage
{
    /// <summary>
    /// The heading of a page of the sales report: of a document's day, or of a period.
    /// </summary>
    public class VintageTemplateProperties : TemplateProperties
    {
        public VintageTemplateProperties(PrintTemplateHeaderSettings header, DateTime date)
            : base(header, date)
        {
            Date = date;
        }

        public VintageTemplateProperties(PrintTemplateHeaderSettings header, string period)
            : base(header, period)
        {
            Period = period;
        }

        public DateTime? Date { get; private set; }

        public string Period { get; private set; }
    }

    /// <summary>
    /// A row of the sales report: a product's amount, sums, cost, margin and gross profit.
    /// </summary>
    public class VintageTemplateItem
    {
        public VintageTemplateItem(string productNum, string productName, string productUnit, decimal amount, decimal salePrice, decimal sumWithoutVat,
            decimal vat, decimal sum, decimal costPrice, decimal costSum, decimal margin, decimal markup, decimal grossProfit, decimal grossMarkup)
        {
            ProductNum = productNum;
            ProductName = productName;
            ProductUnit = productUnit;
            Amount = amount;
            SalePrice = salePrice;
            SumWithoutVat = sumWithoutVat;
            Vat = vat;
            Sum = sum;
            CostPrice = costPrice;
            CostSum = costSum;
            Margin = margin;
            Markup = markup;
            GrossProfit = grossProfit;
            GrossMarkup = grossMarkup;
        }

        public string ProductNum { get; private set; }

        public string ProductName { get; private set; }

        public string ProductUnit { get; private set; }

        public decimal Amount { get; private set; }

        public decimal SalePrice { get; private set; }

        public decimal SumWithoutVat { get; private set; }

        public decimal Vat { get; private set; }

        public decimal Sum { get; private set; }

        public decimal CostPrice { get; private set; }

        public decimal CostSum { get; private set; }

        public decimal Margin { get; private set; }

        public decimal Markup { get; private set; }

        public decimal GrossProfit { get; private set; }

        public decimal GrossMarkup { get; private set; }
    }

    /// <summary>
    /// The sales report.
    /// </summary>
    public class SalesMultiReportFactory : MultiReportFactory<VintageTemplateProperties, VintageTemplateItem>
    {
        public SalesMultiReportFactory(SortedDictionary<VintageTemplateProperties, IEnumerable<VintageTemplateItem>> data)
            : base("Sales report", data,
                "Sales report {Properties.Date}{Properties.Period}",
                "Num | Product | Unit | Amount | Price | Sum without VAT | VAT | Sum | Cost price | Cost | Margin | Markup | Gross profit | Gross markup",
                "{Items.ProductNum} | {Items.ProductName} | {Items.ProductUnit} | {Items.Amount} | {Items.SalePrice} | {Items.SumWithoutVat} | {Items.Vat} | {Items.Sum} | {Items.CostPrice} | {Items.CostSum} | {Items.Margin} | {Items.Markup} | {Items.GrossProfit} | {Items.GrossMarkup}")
        {
        }
    }
}
