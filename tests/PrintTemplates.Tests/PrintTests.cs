using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo;
using Brarovo.Common.Models;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report.Components;
using Xunit;

namespace PrintTemplates.Tests
{
    /// <summary>
    /// Printing with templates (016) as the start program's manager does it: the documents or report data of the
    /// print window (PrintSourceForm) from the server stand-in, through the providers and TemplatePresenter. Each
    /// template's page names what the test reads.
    /// </summary>
    public class PrintTests : IDisposable
    {
        private static readonly DateTime May13 = new DateTime(2024, 5, 13);
        private readonly PrintRun run = new PrintRun();
        private readonly TemplateDirector director = new TemplateDirector(null);

        public void Dispose()
        {
            run.Dispose();
        }

        private TemplatePackage Template(TemplateModelType kind, params string[] lines)
        {
            var package = director.Invoke(TemplateTests.Models(kind), kind.ToString());
            var report = package.GetStiReport();
            report.Pages[0].Components.AddRange(lines.Select(line => new StiText { Text = line }));
            package.SaveData(report);
            return package;
        }

        /// <summary>
        /// The rendered rows of the template filled with the documents of that number (or the report) of the period.
        /// </summary>
        private List<string> Print(TemplateModelType kind, string line, DateTime from, DateTime to, string number = null)
        {
            var package = Template(kind, line);
            using (var source = new PrintSourceForm(new List<TemplateModelType> { kind }) { DateFrom = from, DateTo = to })
            {
                for (var i = 0; i < source.Documents.Items.Count; i++)
                {
                    source.Documents.SetItemChecked(i, source.Documents.Items[i].ToString().StartsWith(number + " "));
                }
                var data = new TemplatePresenterData(package, director.Creator, presenterData => source.CreateProvider());
                return new TemplatePresenter(new[] { data }).GetReport(true).SelectMany(report => report.RenderedLines).ToList();
            }
        }

        private List<string> PrintDocument(TemplateModelType kind, string number, string line)
        {
            return Print(kind, line, May13, May13.AddDays(2), number);
        }

        [Fact]
        public void SavedDocumentsPrintWithTheirCostsPricesAndBalances()
        {
            Assert.Equal(new[] { "TR-11;Flour;10;45;450", "TR-11;Tomatoes;5;80;400", "850" },
                PrintDocument(TemplateModelType.InternalTransfer, "TR-11", "{Properties.Number};{Items.Product.Name};{Items.Amount};{Items.CostPrice.Value};{Items.SumTotal}")
                    .Concat(PrintDocument(TemplateModelType.InternalTransfer, "TR-11", "{Properties.SumTotal}")));
            Assert.Equal(new[] { "WO-4;Tomatoes;2;160;Spoilage" },
                PrintDocument(TemplateModelType.Writeoff, "WO-4", "{Properties.Number};{Items.Product.Name};{Items.Amount};{Items.SumTotal};{Properties.AccountTo.Name}"));
            Assert.Equal(new[] { "PR-2;Pizza dough;8;480" },
                PrintDocument(TemplateModelType.Production, "PR-2", "{Properties.Number};{Items.Product.Name};{Items.Amount};{Items.SumTotal}"));
            // The product made (or taken apart) costs what its lines cost; per unit rounded to money.
            Assert.Equal(new[] { "Flour;225 => Pizza dough;8;28.13;225" },
                PrintDocument(TemplateModelType.Transformation, "TF-1",
                    "{Items.Product.Name};{Items.SumTotal} => {Properties.ProductInfo.Product.Name};{Properties.ProductInfo.Amount};{Properties.ProductInfo.CostPrice.Value};{Properties.ProductInfo.SumTotal}"));
            Assert.Equal(new[] { "Chicken fillet;1680 <= Whole chicken;268;2680", "Chicken legs;1000 <= Whole chicken;268;2680" },
                PrintDocument(TemplateModelType.Disassemble, "DS-1",
                    "{Items.Product.Name};{Items.SumTotal} <= {Properties.ProductInfo.Product.Name};{Properties.ProductInfo.CostPrice.Value};{Properties.ProductInfo.SumTotal}"));
            Assert.Equal(new[] { "SD-5;Pizza Margherita;12;4200;3500", "SD-5;Cola 0.5;20;1000;833.33" },
                PrintDocument(TemplateModelType.SalesInvoice, "SD-5", "{Properties.Number};{Items.Product.Name};{Items.Amount};{Items.SumTotal};{Items.SumWithoutNds}"));
            // Sale prices of the Centre restaurant's price list; none for flour.
            Assert.Equal(new[] { "IN-21;Flour;2;50;2250;0", "IN-21;Tomatoes;20;20;1600;0", "IN-21;Mozzarella;10;10;6000;700", "IN-21;Cola 0.5;2;48;1920;55", "IN-21;Whole chicken;10;10;2500;0" },
                PrintDocument(TemplateModelType.IncomingInvoice, "IN-21", "{Properties.Number};{Items.Product.Name};{Items.ContainerCount};{Items.Amount};{Items.SumTotal};{Items.ProductSalePrice}"));
            // The buyer owes what was sold to them less what they returned, by the end of the day.
            Assert.Equal(new[] { "OUT-8;Catering Plus LLC;2100;Mozzarella;1500;700", "OUT-8;Catering Plus LLC;2100;Cola 0.5;720;55" },
                PrintDocument(TemplateModelType.OutgoingInvoice, "OUT-8", "{Properties.Number};{Properties.Buyer.Name};{Properties.BuyerBalance};{Items.Product.Name};{Items.SumTotal};{Items.ProductSalePrice}"));
            Assert.Equal(new[] { "RT-1;Tomatoes;3;240" },
                PrintDocument(TemplateModelType.ReturnedInvoice, "RT-1", "{Properties.Number};{Items.Product.Name};{Items.Amount};{Items.SumTotal}"));
            Assert.Contains("IN-21", PrintDocument(TemplateModelType.ReturnedInvoice, "RT-1", "{Properties.Invoice}").Single());
            Assert.Equal(new[] { "RI-1;Cola 0.5;2;120;40;80" },
                PrintDocument(TemplateModelType.IncomingReturnedInvoice, "RI-1", "{Properties.Number};{Items.Product.Name};{Items.Amount};{Items.SumTotal};{Items.IncomePricePerUnit};{Items.IncomePriceSum}"));
            Assert.Contains("OUT-8", PrintDocument(TemplateModelType.IncomingReturnedInvoice, "RI-1", "{Properties.Invoice}").Single());
            // Found against the book balance before the inventory; the products the store holds and the count missed are short.
            var inventory = PrintDocument(TemplateModelType.Inventory, "INV-1", "{Items.Product.Name};{Items.ActualRemain.Count};{Items.ExpectedRemain.Count};{Items.Shortage.Sum};{Items.Excess.Sum}");
            Assert.Contains("Flour;34;35;45;0", inventory);
            Assert.Contains("Mozzarella;8.5;8;0;300", inventory);
            Assert.Contains("Tomatoes;9;10;80;0", inventory);
            Assert.Contains("Pizza dough;0;16;960;0", inventory);
            Assert.Equal(new[] { "INV-1;3765;300" }, PrintDocument(TemplateModelType.Inventory, "INV-1", "{Properties.Number};{Properties.ShortageSum};{Properties.SurplusSum}"));
        }

        [Fact]
        public void AnUnsavedDocumentIsNotPrinted()
        {
            var package = Template(TemplateModelType.InternalTransfer, "{Properties.Number}");
            var provider = new InternalTransferDataProvider(new List<IncomingDocumentRecord>(), new InternalTransferProperties { Number = "TR-new" }, false);

            Assert.Null(new TemplatePresenter(new[] { new TemplatePresenterData(package, director.Creator, provider) }).GetReport(true));
            Assert.Equal("Перед печатью необходимо сохранить Весь предзаказ", run.Messages.Single());
        }

        [Fact]
        public void ReportsPrintFromTheServersDataAndThePriceList()
        {
            var tuesday = new DateTime(2024, 5, 14);
            var saturday = new DateTime(2024, 5, 18);
            // The weekend menu change brings the Greek salad in, at its default price.
            Assert.Equal(new[] { "Borscht;290", "Cola 0.5;55", "Mozzarella;700", "Pizza Margherita;350" },
                Print(TemplateModelType.PriceTag, "{Items.Product.Name};{Items.Price}", tuesday, tuesday));
            Assert.Contains("Greek salad;250", Print(TemplateModelType.PriceTag, "{Items.Product.Name};{Items.Price}", saturday, saturday));
            Assert.Contains("Borscht;310;Dishes;", Print(TemplateModelType.MenuReport, "{Items.Product.Name};{Items.Price};{Items.Group.Name};{Items.ProductOut}",
                new DateTime(2024, 6, 5), new DateTime(2024, 6, 5)));
            Assert.Contains("Pizza Margherita;350;Dishes;430 g", Print(TemplateModelType.MenuReport, "{Items.Product.Name};{Items.Price};{Items.Group.Name};{Items.ProductOut}", tuesday, tuesday));
            Assert.Contains("Flour;0;50;-10;-1;34", Print(TemplateModelType.GoodsMoveReport,
                "{Items.Product.Name};{Items.RemainsStart.Amount};{Items.Invoice.Amount};{Items.Transfer.Amount};{Items.InventoryShortage.Amount};{Items.RemainsEnd.Amount}",
                May13, May13.AddDays(2)));
            var trade = Print(TemplateModelType.TradeReport, "{Properties.IncomeSum};{Properties.OutcomeSum};{Properties.StartSum}", May13, May13.AddDays(2));
            Assert.Equal(new[] { "14390;8670;0" }, trade);
            Assert.Contains("Pizza Margherita;0.43;Pizza dough;240;15", Print(TemplateModelType.AssemblyChart,
                "{AssemblyChart.Product.Name};{AssemblyChart.FullOut};{AssemblyChartItem.Product.Name};{AssemblyChartItem.AmountOutGrammOnePortion};{AssemblyChartItem.CostPrice}",
                tuesday, tuesday));
            Assert.Contains("Flour;Gluten;Fresh Foods Ltd;1125", Print(TemplateModelType.NomenclatureItem,
                "{NomenclatureItem.Product.Name};{NomenclatureItem.AllergenGroupsFull};{SupplierInfos.Supplier.Name};{SupplierInfos.Price}", tuesday, tuesday));
            Assert.Equal(11, Print(TemplateModelType.NomenclatureReport, "{NomenclatureItems.NomenclatureItem.Product.Name}", tuesday, tuesday).Count);
        }
    }
}
