using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarovo;
using Brarovo.Data;
using Brarovo.UI.Common.BackgroundTask;
using Data.Tests;
using TelteBex.Core;
using Xunit;

namespace Export1C.Tests
{
    /// <summary>
    /// The export to 1C (004) as the start program's export window joins the loader, the converter and the
    /// writer, against the server stand-in and the documents of its Seed.txt (13-14 May 2024).
    /// </summary>
    public class Export1CTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2024, 5, 13);
        private readonly ServerRun run = new ServerRun();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "export1c-" + Guid.NewGuid());
        private readonly Export1CForm form;

        public Export1CTests()
        {
            Directory.CreateDirectory(folder);
            form = new Export1CForm(run.Store.All<Store>().OrderBy(s => s.Id));
            Find<DateTimePicker>("dateFrom").Value = Day;
            Find<DateTimePicker>("dateTo").Value = Day.AddDays(1);
        }

        public void Dispose()
        {
            form.Dispose();
            run.Dispose();
            Directory.Delete(folder, true);
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private List<ExportDocumentRecordWrapper> Load()
        {
            form.LoadDocuments();
            var until = DateTime.Now.AddSeconds(30);
            while (!Find<Button>("load").Enabled && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return Find<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (ExportDocumentRecordWrapper)r.DataBoundItem).ToList();
        }

        private static string Numbers(IEnumerable<IExportDocumentRecord> rows)
        {
            return string.Join(",", rows.Select(r => r.Number ?? r.DocumentType));
        }

        private string[] Csv(string kind)
        {
            return File.ReadAllLines(Path.Combine(folder, kind + ".csv"));
        }

        [Fact]
        public void LoadsTheDocumentsOfThePeriodForTheChosenKindsAndStores()
        {
            Assert.Equal("TS-1,PT-1,SO-13,Cash flows,IN-7,OUT-3,TR-5", Numbers(Load()));
            Assert.Equal("Loaded. Stores without a code are left out: North kitchen.", Find<Label>("status").Text);

            var types = Find<CheckedListBox>("types");
            for (var i = 1; i < types.Items.Count; i++)
                types.SetItemChecked(i, false);
            Find<CheckedListBox>("stores").SetItemChecked(1, false);
            Find<CheckBox>("includeUnprocessed").Checked = true;
            var cashFlows = Load().Single();
            Assert.Equal(1700m, cashFlows.SumWithNds);
            Assert.Equal("Centre restaurant", cashFlows.Departments);
        }

        [Fact]
        public void ExportsThePickedDocumentsAsOneCsvFilePerKind()
        {
            var rows = Load();
            Find<DataGridView>("grid").Rows[6].Cells["Export"].Value = false;
            var message = form.Export(folder);

            var kinds = new[] { "EMPLOYEE_TIME_ACCOUNTING", "PROFIT_TAKING_DOCUMENT", "SESSION_ORDERS", "CASH_FLOW", "INCOMING_INVOICE", "OUTGOING_INVOICE" };
            Assert.Equal("Files written:\n" + string.Join(Environment.NewLine, kinds.Select(k => Path.Combine(folder, k + ".csv"))), message);
            Assert.Equal(kinds.Length, Directory.GetFiles(folder).Length);
            Assert.Equal(new[]
            {
                "Date;Number;Department;Sum;Comment",
                "13.05.2024 10:00:00;CF-1;Centre restaurant;1500;Cash to bank",
                "14.05.2024 18:00:00;CF-2;Centre bar;-300;\"Paid to courier, \"\"fuel\"\"\""
            }, Csv("CASH_FLOW"));
            Assert.Equal(new[]
            {
                "Date;Number;Department;Session;Cash register;Fiscal session;Cash register serial;Sum;Processed",
                "13.05.2024 23:00:00;PT-1;Centre restaurant;12;1;340;KKM-0001;5400;Yes"
            }, Csv("PROFIT_TAKING_DOCUMENT"));
            Assert.Equal(new[]
            {
                "Date;Number;Department;Dish;Amount;Sum;Sum after discount;VAT",
                "14.05.2024 23:30:00;SO-13;Centre restaurant;Pizza Margherita;2;700;630;105",
                "14.05.2024 23:30:00;SO-13;Centre restaurant;Cola 0.5;3;150;150;25"
            }, Csv("SESSION_ORDERS"));
            Assert.Equal("13.05.2024 09:00:00;IN-7;Centre restaurant;Tomatoes;10;900", Csv("INCOMING_INVOICE")[2]);
            Assert.Equal("14.05.2024 00:00:00;TS-1;Centre restaurant;Maria Ivanova;6.5", Csv("EMPLOYEE_TIME_ACCOUNTING")[2]);
            Assert.All(rows.Take(6), row => Assert.NotNull(row.LastExport));
            Assert.Null(rows[6].LastExport);
        }

        [Fact]
        public void AFileThatCannotBeWrittenGivesTheCodesMessage()
        {
            Load();
            var path = Path.Combine(folder, "CASH_FLOW.csv");
            using (new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Equal("The file " + path + " is open in another program. Close it and export again.", form.Export(folder));
            }
            var missing = Path.Combine(folder, "missing");
            Assert.StartsWith("Unable to export to the file " + Path.Combine(missing, "EMPLOYEE_TIME_ACCOUNTING.csv") + ": ", form.Export(missing));
        }

        [Fact]
        public void RecordsGiveTheCommentsSumsStoresAndDepartmentsOfEachKind()
        {
            var types = ExternalDocumentType.Values.ToList();
            var rows = new Csv1CLoader(false, new DateInterval(Day, Day.AddDays(1)), types, run.Store.All<Store>().ToList()).GetDocuments(true, new State());
            var byNumber = rows.Where(r => r.Number != null).ToDictionary(r => r.Number);

            Assert.Equal("Employee time sheet for " + Day.AddDays(1).ToString("d") + ", department Centre restaurant", byNumber["TS-1"].Comment);
            Assert.Equal("Profit taking: session 12, cash register 1, fiscal session 340, cash register serial KKM-0001", byNumber["PT-1"].Comment);
            Assert.Equal(5400m, byNumber["PT-1"].SumWithNds);
            Assert.Equal("Session orders: session 13, cash register 1, fiscal session 341, cash register serial KKM-0001", byNumber["SO-13"].Comment);
            Assert.Equal(new decimal?[] { 780m, 130m, 650m }, new[] { byNumber["SO-13"].SumWithNds, byNumber["SO-13"].NdsSum, byNumber["SO-13"].SumWithoutNds });

            var cashFlows = rows.Single(r => r.Number == null);
            Assert.Equal("Cash flows from " + Day.ToShortDateString() + " to " + Day.AddDays(1).ToShortDateString(), cashFlows.Comment);
            Assert.Equal(1200m, cashFlows.SumWithNds);
            Assert.Equal("Centre restaurant, Centre bar", cashFlows.Departments);

            Assert.Equal(new object[] { "Fresh Foods Ltd", "", "Centre kitchen", 2150m, 195.45m, 1954.55m, "Centre restaurant" },
                new object[] { byNumber["IN-7"].Provider, byNumber["IN-7"].StoreFrom, byNumber["IN-7"].StoreTo, byNumber["IN-7"].SumWithNds, byNumber["IN-7"].NdsSum, byNumber["IN-7"].SumWithoutNds, byNumber["IN-7"].Departments });
            Assert.Equal(new[] { "Centre bar", "" }, new[] { byNumber["OUT-3"].StoreFrom, byNumber["OUT-3"].StoreTo });
            Assert.Equal(new[] { "Centre kitchen", "North kitchen", "North restaurant, Centre restaurant" }, new[] { byNumber["TR-5"].StoreFrom, byNumber["TR-5"].StoreTo, byNumber["TR-5"].Departments });
        }

        [Fact]
        public void ASecondLoadWithTheSameKindsKeepsTheTimeSheetsAndACancelledLoadStops()
        {
            var types = new List<ExternalDocumentType> { ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING, ExternalDocumentType.PROFIT_TAKING_DOCUMENT };
            var loader = new Csv1CLoader(false, new DateInterval(Day, Day.AddDays(1)), types, run.Store.All<Store>().ToList());
            Assert.Equal("TS-1,PT-1", Numbers(loader.GetDocuments(true, new State())));
            Assert.Equal("TS-1,PT-1", Numbers(loader.GetDocuments(true, new State())));
            Assert.Equal(2, types.Count);
            Assert.Equal("TS-1", Numbers(new Csv1CLoader(false, new DateInterval(Day, Day.AddDays(1)), ExternalDocumentType.Values.ToList(), run.Store.All<Store>().ToList()).GetDocuments(true, new State { CancellationPending = true })));
        }

        private sealed class State : IWorkerState
        {
            public bool CancellationPending { get; set; }
        }
    }
}
