using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList
{
    /// <summary>
    /// The heading of a list of products spent: of a document, or of a period.
    /// </summary>
    public class ProductsExpenseListTemplateProperties : TemplateProperties
    {
        public ProductsExpenseListTemplateProperties(PrintTemplateHeaderSettings header, string number, DateTime date)
            : base(header, date, number)
        {
            Number = number;
            Date = date;
        }

        public ProductsExpenseListTemplateProperties(PrintTemplateHeaderSettings header, string period)
            : base(header, period)
        {
            Period = period;
        }

        public string Number { get; private set; }

        public DateTime? Date { get; private set; }

        public string Period { get; private set; }
    }

    /// <summary>
    /// A numbered row of the list: a product's amount, its price and sum.
    /// </summary>
    public class ProductsExpenseListTemplateItem
    {
        public ProductsExpenseListTemplateItem(int number, string productNum, string productName, string productUnit, decimal amount, decimal price, decimal sum)
        {
            Number = number;
            ProductNum = productNum;
            ProductName = productName;
            ProductUnit = productUnit;
            Amount = amount;
            Price = price;
            Sum = sum;
        }

        public int Number { get; private set; }

        public string ProductNum { get; private set; }

        public string ProductName { get; private set; }

        public string ProductUnit { get; private set; }

        public decimal Amount { get; private set; }

        public decimal Price { get; private set; }

        public decimal Sum { get; private set; }
    }

    /// <summary>
    /// The lists of products spent (written off).
    /// </summary>
    public class ProductsExpenseListMultiReportFactory : MultiReportFactory<ProductsExpenseListTemplateProperties, ProductsExpenseListTemplateItem>
    {
        public ProductsExpenseListMultiReportFactory(SortedDictionary<ProductsExpenseListTemplateProperties, IEnumerable<ProductsExpenseListTemplateItem>> data)
            : base("Products expense list", data,
                "Products expense list {Properties.Number} {Properties.Date}{Properties.Period}",
                "N | Num | Product | Unit | Amount | Price | Sum",
                "{Items.Number} | {Items.ProductNum} | {Items.ProductName} | {Items.ProductUnit} | {Items.Amount} | {Items.Price} | {Items.Sum}")
        {
        }
    }
}
