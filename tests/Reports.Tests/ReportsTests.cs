using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarovo;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Data;
using Brarovo.UI;
using Brarovo.UI.PrintTemplates.Documents.OP21;
using Brarovo.UI.PrintTemplates.Documents.Report;
using Brarovo.UI.PrintTemplates.Utils;
using BrarovoServer;
using Data.Tests;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The reports of 009 as the start program's report window builds them, against the server stand-in with the
    /// data of Reports.Seed.txt: cash session 13 of 16 May 2024 with its sales, and the documents SD-6, WO-5 and
    /// OUT-9 that they were written into.
    /// </summary>
    public class ReportsTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2024, 5, 16);
        private readonly Server server;
        private readonly ReportsForm form;

        public ReportsTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            DeliveryEntitiesRegistry.RegisterClasses();
            var store = new EntityStore();
            store.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports.Seed.txt"));
            var port = ServerRun.FreePort();
            server = new Server(store, port);
            server.Start();
            RemoteMethodCaller.ServerAddress = "http://127.0.0.1:" + port + "/";
            EntityManager.INSTANCE = new EntityManager();
            VisualConfiguration.INSTANCE.IsRMS = false;
            VisualConfiguration.INSTANCE.IsChain = true;
            form = new ReportsForm();
            Find<DateTimePicker>("dateFrom").Value = Day;
            Find<DateTimePicker>("dateTo").Value = Day;
        }

        public void Dispose()
        {
            form.Dispose();
            server.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Choose(ComboBox list, string text)
        {
            list.SelectedIndex = list.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf(text);
        }

        private static void Choose(ListBox list, string text)
        {
            list.SelectedIndex = list.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf(text);
        }

        /// <summary>
        /// The rendered pages of the report, of session 13 or of the documents named, one string a page.
        /// </summary>
        private List<string> Build(string kind, bool summary = false, params string[] documents)
        {
            Choose(Find<ComboBox>("kind"), kind);
            Find<CheckBox>("summary").Checked = summary;
            form.Find();
            Choose(Find<ListBox>("sessions"), "Session 13 of 05/16/2024 09:00");
            var list = Find<CheckedListBox>("documents");
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, documents.Any(d => list.Items[i].ToString().Contains(" " + d + " ")));
            var pageEnd = "\n" + MultiReportFactory<OP21TemplateProperties, OP21TemplateItem>.PageEnd;
            return (string.Join("\n", form.BuildReport().RenderedLines) + "\n").Split(new[] { pageEnd + "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private static string Page(IEnumerable<string> pages, string line)
        {
            return pages.Single(page => page.Split('\n').Contains(line));
        }

        [Fact]
        public void Op6HasAPageForEachPairOfStoresOfOneDepartment()
        {
            var pages = Build("OP-6");

            Assert.Equal(3, pages.Count);
            var kitchen = pages.Single(page => page.Contains("Store: Centre kitchen\nTo store: \n"));
            Assert.Contains("Pizza Margherita | 1001 | pcs | Bakery output | 9\nPizza Margherita | 1001 | pcs | Bank card | 6\nPizza Margherita | 1001 | pcs | Staff meal | 2", kitchen);
            Assert.Contains("Centre restaurant (Centre kitchen)\nOP-6, 05/16/2024 09:00", kitchen);
            Assert.EndsWith("To store: Centre bar\nGreek salad | 1003 | pcs | Transfer to bar | 3", Page(pages, "To store: Centre bar"));
            Assert.DoesNotContain(pages, page => page.Contains("Transfer to North"));
        }

        [Fact]
        public void ExtraOp6GivesEachStoreWhatCameInLessWhatWentOut()
        {
            var pages = Build("OP-6 by store");

            Assert.Contains("Cola 0.5 | 2001 | pcs | Bank card | -12\nCola 0.5 | 2001 | pcs | Catering | -6\nGreek salad | 1003 | pcs | Transfer to bar | 3", Page(pages, "OP-6 of Centre bar, 05/16/2024 09:00"));
            Assert.Contains("Greek salad | 1003 | pcs | Transfer to bar | -3", Page(pages, "OP-6 of Centre kitchen, 05/16/2024 09:00"));
            Assert.EndsWith("Pizza Margherita | 1001 | pcs | Transfer to North | 1", Page(pages, "OP-6 of North kitchen, 05/16/2024 09:00"));
        }

        [Fact]
        public void ConceptionOp6SignsTheAmountsAsTheDocumentsMoveTheGoods()
        {
            var pages = Build("OP-6 by conception");

            Assert.EndsWith("Borscht | 1002 | pcs | Bakery output | 2\nBorscht | 1002 | pcs | Bakery waste | -1\nBorscht | 1002 | pcs | Baking | 0\n"
                + "Pizza Margherita | 1001 | pcs | Bakery output | 9\nPizza Margherita | 1001 | pcs | Baking | 0", Page(pages, "OP-6 of conception Bakery, 05/16/2024 09:00"));
            Assert.EndsWith("Borscht | 1002 | pcs | Staff meal | -1\nCola 0.5 | 2001 | pcs | Bank card | -12\nCola 0.5 | 2001 | pcs | Catering | -6\n"
                + "Greek salad | 1003 | pcs | Transfer to bar | -3\nPizza Margherita | 1001 | pcs | Bank card | -6\nPizza Margherita | 1001 | pcs | Staff meal | -2",
                Page(pages, "OP-6 of conception Italian, 05/16/2024 09:00"));

            Choose(Find<ComboBox>("conception"), "Bakery");
            Assert.Contains("OP-6 of conception Bakery, 05/16/2024 09:00", Assert.Single(Build("OP-6 by conception")));
        }

        [Fact]
        public void HourlyOp6PutsTheHoursIntoBucketsWithTotals()
        {
            var bakery = Page(Build("OP-6 by conception and hour"), "OP-6 of conception Bakery by hour, 05/16/2024 09:00").Split('\n');

            var pizza = bakery.Where(line => line.StartsWith("Pizza Margherita | 1001 | pcs | Bakery output | ")).ToList();
            Assert.Equal(Enumerable.Range(10, 13).Select(hour => "Pizza Margherita | 1001 | pcs | Bakery output | " + hour + " | " + (hour == 10 ? 4 : hour == 12 ? 2 : hour == 22 ? 3 : 0)), pizza);
            Assert.Equal(13, bakery.Count(line => line.StartsWith("Borscht | 1002 | pcs | Bakery output | ")));
            Assert.Contains("Borscht | 1002 | pcs | Bakery output | 16 | 2", bakery);
            Assert.Contains("Pizza Margherita | 1001 | pcs | Итого | 0 | 9", bakery);
            Assert.Contains("Borscht | 1002 | pcs | Всего | 0 | 1", bakery);
            Assert.Contains("Pizza Margherita | 1001 | pcs | Всего | 0 | 9", bakery);
        }

        [Fact]
        public void SalesReportGivesMarginsAndGrossProfitPerDocumentAndForThePeriod()
        {
            var pages = Build("Sales report", false, "SD-6", "WO-5");

            Assert.Equal(2, pages.Count);
            Assert.EndsWith("1001 | Pizza Margherita | pcs | 12 | 350 | 3500 | 700 | 4200 | 120 | 1440 | 2060 | 1.43 | 2760 | 1.92\n"
                + "2001 | Cola 0.5 | pcs | 20 | 50 | 833.33 | 166.67 | 1000 | 38 | 760 | 73.33 | 0.1 | 240 | 0.32", Page(pages, "Sales report 05/16/2024 23:00"));
            Assert.EndsWith("1001 | Pizza Margherita | pcs | 2 | 350 | 583.33 | 116.67 | 700 | 120 | 240 | 343.33 | 1.43 | 460 | 1.92\n"
                + "1002 | Borscht | pcs | 1 | 300 | 250 | 50 | 300 | 90 | 90 | 160 | 1.78 | 210 | 2.33", Page(pages, "Sales report 05/16/2024 23:10"));

            Assert.EndsWith("1002 | Borscht | pcs | 1 | 300 | 250 | 50 | 300 | 90 | 90 | 160 | 1.78 | 210 | 2.33\n"
                + "2001 | Cola 0.5 | pcs | 20 | 50 | 833.33 | 166.67 | 1000 | 38 | 760 | 73.33 | 0.1 | 240 | 0.32\n"
                + "1001 | Pizza Margherita | pcs | 14 | 350 | 4083.33 | 816.67 | 4900 | 120 | 1680 | 2403.33 | 1.43 | 3220 | 1.92",
                Assert.Single(Build("Sales report", true, "SD-6", "WO-5")));
        }

        [Fact]
        public void SalesOfADocumentThatTheReportDoesNotDescribeAreRefused()
        {
            var sales = ServiceClientFactory.SalesReportService.GetSalesByDocumentIds(new List<Guid> { ServerRun.Id(114, 1), ServerRun.Id(114, 2) }).CallSync();
            var subReport = new SalesSubReport(new[] { new ReportDocumentInfo { Id = ServerRun.Id(114, 2), Stores = new Store[0] } });

            var error = Assert.Throws<BrarovoException>(() => subReport.GetData(sales));
            Assert.Equal("No information about " + ServerRun.Id(114, 1) + " document.", error.Message);
        }

        [Fact]
        public void ProductsExpenseListGivesTheGoodsSpentPerDocumentAndForThePeriod()
        {
            var pages = Build("Products expense list", false, "SD-6", "WO-5");

            Assert.EndsWith("1 | 1001 | Pizza Margherita | pcs | 12 | 120 | 1440\n2 | 2001 | Cola 0.5 | pcs | 20 | 38 | 760", Page(pages, "Products expense list SD-6 05/16/2024 23:00"));
            Assert.EndsWith("1 | 1001 | Pizza Margherita | pcs | 2 | 120 | 240\n2 | 1002 | Borscht | pcs | 1 | 90 | 90", Page(pages, "Products expense list WO-5 05/16/2024 23:10"));
            Assert.EndsWith("1 | 1001 | Pizza Margherita | pcs | 14 | 120 | 1680\n2 | 2001 | Cola 0.5 | pcs | 20 | 38 | 760\n3 | 1002 | Borscht | pcs | 1 | 90 | 90",
                Assert.Single(Build("Products expense list", true, "SD-6", "WO-5")));
        }

        [Fact]
        public void Op21GivesCostsAndSalesPerDocumentAndForThePeriod()
        {
            var pages = Build("OP-21", false, "SD-6", "WO-5");

            Assert.EndsWith("Pizza Margherita | 1001 | 12 | 12 | 120 | 1440 | 350 | 4200\nCola 0.5 | 2001 | 20 | 0.83 | 38 | 760 | 50 | 1000", Page(pages, "OP-21 act SD-6 05/16/2024 23:00 "));
            Assert.EndsWith("Pizza Margherita | 1001 | 2 | 0 | 120 | 240 | 0 | 0\nBorscht | 1002 | 1 | 0 | 90 | 90 | 0 | 0", Page(pages, "OP-21 act WO-5 05/16/2024 23:10 "));
            Assert.EndsWith("Pizza Margherita | 1001 | 14 | 12 | 120 | 1680 | 350 | 4200\nCola 0.5 | 2001 | 20 | 0.83 | 38 | 760 | 1200.48 | 1000\nBorscht | 1002 | 1 | 0 | 90 | 90 | 0 | 0",
                Assert.Single(Build("OP-21", true, "SD-6", "WO-5")));
        }

        [Fact]
        public void Torg16GivesTheCostInWordsPerDocumentAndForThePeriod()
        {
            var pages = Build("TORG-16", false, "SD-6", "WO-5", "OUT-9");

            Assert.Equal(3, pages.Count);
            Assert.EndsWith("Stores: Centre kitchen, Centre bar\nAccount: 62 Client debts\nComment: \nN | Code | Product | Unit | Amount | Cost of one | Cost\n"
                + "1 | 1001 | Pizza Margherita | pcs | 12 | 120 | 1440\n2 | 2001 | Cola 0.5 | pcs | 20 | 38 | 760\nTotal at cost: Две тысячи двести рублей 00 копеек",
                Page(pages, "TORG-16 act SD-6 05/16/2024 23:00"));
            Assert.Contains("Stores: Centre kitchen\nAccount: 44 Staff meals\nComment: Staff meals of session 13", Page(pages, "TORG-16 act WO-5 05/16/2024 23:10"));
            Assert.EndsWith("Total at cost: Двести двадцать восемь рублей 00 копеек", Page(pages, "TORG-16 act OUT-9 05/16/2024 23:20"));
            Assert.EndsWith("1 | 1001 | Pizza Margherita | pcs | 14 | 120 | 1680\n2 | 2001 | Cola 0.5 | pcs | 26 | 38 | 988\n3 | 1002 | Borscht | pcs | 1 | 90 | 90\n"
                + "Total at cost: Две тысячи семьсот пятьдесят восемь рублей 00 копеек", Assert.Single(Build("TORG-16", true, "SD-6", "WO-5", "OUT-9")));
        }

        private string Header(params string[] items)
        {
            var list = Find<CheckedListBox>("headerSources");
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, items.Contains(list.Items[i].ToString()));
            form.ShowHeader();
            return string.Join(" / ", Find<TextBox>("headerText").Lines);
        }

        [Fact]
        public void HeadersFollowTheStoresLegalPersonsAndTheKindOfServer()
        {
            Assert.Equal("Company: Brarovo Foods LLC / Departments: Centre restaurant, North restaurant / Department: Centre restaurant (Centre kitchen), North restaurant (North kitchen)"
                + " / Legal person: Brarovo Foods LLC, 7701000001, 770101002, Moscow, Tverskaya 1", Header("Store Centre kitchen", "Store North kitchen"));
            Assert.Equal("Company: Brarovo Foods LLC (Centre restaurant), Riverside Cafe LLC (Riverside cafe) / Departments: Centre restaurant, Riverside cafe"
                + " / Department: Centre restaurant (Centre kitchen), Riverside cafe (Riverside kitchen) / Legal person: ", Header("Store Centre kitchen", "Store Riverside kitchen"));
            Assert.Equal("Company: Brarovo Group / Departments: All departments / Department: All departments / Legal person: ",
                Header("Store Centre kitchen", "Store Centre bar", "Store North kitchen", "Store Riverside kitchen"));
            Assert.Equal(Header("Store Centre kitchen", "Store Centre bar", "Store Riverside kitchen"), Header("Department Centre restaurant", "Department Riverside cafe"));
            Assert.Equal("Company: Markova IE / Departments:  / Department:  / Legal person: Olga Markova, 770400000004, Moscow, Lesnaya 4", Header("User Olga Markova"));
            Assert.Equal(Header("Store North kitchen"), Header("User North kitchen supplier"));
            Assert.Equal("Company: Riverside Cafe LLC / Departments:  / Department:  / Legal person: Riverside Cafe LLC, 7703000003, Moscow, Naberezhnaya 7",
                Header("Legal person Riverside Cafe LLC"));

            VisualConfiguration.INSTANCE.IsChain = false;
            VisualConfiguration.INSTANCE.IsRMS = true;
            Assert.Equal("Company:  / Departments: Centre restaurant, North restaurant, Riverside cafe"
                + " / Department: Centre restaurant (Centre kitchen, Centre bar), North restaurant (North kitchen), Riverside cafe (Riverside kitchen)"
                + " / Legal person: 770101002, Moscow, Tverskaya 1", Header("Store Centre kitchen", "Store Centre bar", "Store North kitchen", "Store Riverside kitchen"));
        }

        [Theory]
        [InlineData(0, "Ноль рублей 00 копеек")]
        [InlineData(1.01, "Один рубль 01 копейка")]
        [InlineData(11.12, "Одиннадцать рублей 12 копеек")]
        [InlineData(1234.565, "Одна тысяча двести тридцать четыре рубля 57 копеек")]
        [InlineData(-5, "Минус пять рублей 00 копеек")]
        public void SumsAreWrittenInWords(double sum, string words)
        {
            Assert.Equal(words, CurrencyHelper.CreateCurrencyStr((decimal)sum));
        }
    }
}
