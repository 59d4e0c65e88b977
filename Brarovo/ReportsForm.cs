using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo.Common.Data;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates;
using Brarovo.UI.PrintTemplates.Utils;
using Stimulsoft.Report;

namespace Brarovo
{
    /// <summary>
    /// The reports of 009's builders, as the report windows would offer them: Find lists the cash sessions and
    /// the documents (of the kinds that the chosen report takes) of the period; Build makes the report of the
    /// chosen session (OP-6) or of the ticked documents, per document or as a summary of the period, and shows
    /// its pages through the report engine. Header shows the heading that the forms get for the stores,
    /// departments, the user or the legal person ticked on the right.
    /// </summary>
    public class ReportsForm : Form
    {
        private sealed class ReportKind
        {
            public string Name;
            public Func<DocumentType, bool> Filter;
            public Func<ReportsForm, ReportBuilder> Create;

            public override string ToString()
            {
                return Name;
            }
        }

        private static readonly ReportKind[] kinds =
        {
            new ReportKind { Name = "OP-6", Create = f => new OlapReportBuilder(new Op6OlapReport(f.SessionId, f.SessionDate)) },
            new ReportKind { Name = "OP-6 by store", Create = f => new OlapReportBuilder(new ExtraOp6OlapReport(f.SessionId, f.SessionDate)) },
            new ReportKind
            {
                Name = "OP-6 by conception",
                Create = f => new OlapReportBuilder(f.Conception == null
                    ? new ConceptionOp6OlapReport(f.SessionId, f.SessionDate)
                    : new ConceptionOp6OlapReport(f.SessionId, f.SessionDate, f.Conception.Id))
            },
            new ReportKind { Name = "OP-6 by conception and hour", Create = f => new OlapReportBuilder(new HourlyConceptionOp6OlapReport(f.SessionId, f.SessionDate)) },
            new ReportKind
            {
                Name = "Sales report", Filter = SalesSubReport.FilterCriteria,
                Create = f => new SalesReportBuilder(f.summary.Checked ? new SalesSubSummaryReport(f.Infos, f.Stores, f.Period) : new SalesSubReport(f.Infos))
            },
            new ReportKind
            {
                Name = "Products expense list", Filter = WriteOffSubReport.FilterCriteria,
                Create = f => new WriteOffReportBuilder(f.summary.Checked ? new WriteOffSubSummaryReport(f.Infos, f.Stores, f.Period) : new WriteOffSubReport(f.Infos))
            },
            new ReportKind
            {
                Name = "OP-21", Filter = Op21SubReport.FilterCriteria,
                Create = f => new DocumentWithCostReportBuilder(f.summary.Checked ? new Op21SubSummaryReport(f.TypeIds, f.Stores, f.Period) : new Op21SubReport(f.TypeIds))
            },
            new ReportKind
            {
                Name = "TORG-16", Filter = Torg16SubReport.FilterCriteria,
                Create = f => new DocumentWithCostReportBuilder(f.summary.Checked ? new Torg16SubSummaryReport(f.TypeIds, f.Stores, f.Period) : new Torg16SubReport(f.TypeIds))
            }
        };

        private readonly ComboBox kind = new ComboBox { Name = "kind", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly DateTimePicker dateFrom = new DateTimePicker { Name = "dateFrom", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly DateTimePicker dateTo = new DateTimePicker { Name = "dateTo", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly Button find = new Button { Name = "find", Text = "Find" };
        private readonly ListBox sessions = new ListBox { Name = "sessions", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ComboBox conception = new ComboBox { Name = "conception", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Bottom };
        private readonly CheckedListBox documents = new CheckedListBox { Name = "documents", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly CheckBox summary = new CheckBox { Name = "summary", Text = "Summary of the period", AutoSize = true };
        private readonly Button build = new Button { Name = "build", Text = "Build" };
        private readonly CheckedListBox headerSources = new CheckedListBox { Name = "headerSources", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly Button header = new Button { Name = "header", Text = "Header" };
        private readonly TextBox headerText = new TextBox { Name = "headerText", Dock = DockStyle.Bottom, Height = 80, Multiline = true, ReadOnly = true };

        public ReportsForm()
        {
            Text = "Reports";
            Width = 900;
            Height = 600;
            kind.Items.AddRange(kinds.Cast<object>().ToArray());
            kind.SelectedIndex = 0;
            dateFrom.Value = dateTo.Value = DateTime.Today;
            conception.Items.Add(new Choice<Conception>(null, "(all conceptions)"));
            conception.Items.AddRange(EntityManager.INSTANCE.GetAll<Conception>().Select(c => (object)new Choice<Conception>(c, c.NameLocal)).ToArray());
            conception.SelectedIndex = 0;
            headerSources.Items.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<Store>().Select(s => new Choice<object>(s, "Store " + s.NameLocal))
                .Concat(EntityManager.INSTANCE.GetAllNotDeleted<DepartmentEntity>().Select(d => new Choice<object>(d, "Department " + d.NameLocal)))
                .Concat(EntityManager.INSTANCE.GetAll<User>().Select(u => new Choice<object>(u, "User " + u.NameLocal)))
                .Concat(EntityManager.INSTANCE.GetAll<JurPerson>().Select(j => new Choice<object>(j, "Legal person " + j.NameLocal)))
                .Cast<object>().ToArray());

            kind.SelectedIndexChanged += (s, e) => documents.Items.Clear();
            find.Click += (s, e) => Run(Find);
            build.Click += (s, e) => Run(() =>
            {
                var report = BuildReport();
                report.Show();
            });
            header.Click += (s, e) => Run(ShowHeader);

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.AddRange(new Control[] { kind, new Label { Text = "From", AutoSize = true }, dateFrom, new Label { Text = "to", AutoSize = true }, dateTo, find, summary, build });
            var left = new GroupBox { Text = "Cash sessions (OP-6)", Dock = DockStyle.Left, Width = 260 };
            left.Controls.Add(sessions);
            left.Controls.Add(conception);
            var right = new GroupBox { Text = "Header", Dock = DockStyle.Right, Width = 280 };
            right.Controls.Add(headerSources);
            right.Controls.Add(header);
            header.Dock = DockStyle.Bottom;
            right.Controls.Add(headerText);
            var middle = new GroupBox { Text = "Documents", Dock = DockStyle.Fill };
            middle.Controls.Add(documents);
            Controls.Add(middle);
            Controls.Add(left);
            Controls.Add(right);
            Controls.Add(top);
        }

        private ReportKind Kind
        {
            get { return (ReportKind)kind.SelectedItem; }
        }

        private Dictionary<string, object> Session
        {
            get { return ((Choice<Dictionary<string, object>>)sessions.SelectedItem).Value; }
        }

        private Guid SessionId
        {
            get { return (Guid)Session["SessionID"]; }
        }

        private DateTime SessionDate
        {
            get { return (DateTime)Session["OpenDate"]; }
        }

        private Conception Conception
        {
            get { return ((Choice<Conception>)conception.SelectedItem).Value; }
        }

        private List<AbstractDocumentListRecord> Ticked
        {
            get { return documents.CheckedItems.Cast<Choice<AbstractDocumentListRecord>>().Select(item => item.Value).ToList(); }
        }

        private List<ReportDocumentInfo> Infos
        {
            get
            {
                return Ticked.Select(r => new ReportDocumentInfo { Id = r.Id, Stores = r.StoresList, DocumentDateTime = r.Date.GetValueOrDefault(), DocumentNumber = r.Number }).ToList();
            }
        }

        private Dictionary<DocumentType, List<Guid>> TypeIds
        {
            get { return Ticked.GroupBy(r => r.Type).ToDictionary(g => g.Key, g => g.Select(r => r.Id).ToList()); }
        }

        private List<Store> Stores
        {
            get { return Ticked.SelectMany(r => r.StoresList).Distinct().ToList(); }
        }

        private string Period
        {
            get { return dateFrom.Value.ToShortDateString() + " - " + dateTo.Value.ToShortDateString(); }
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the cash sessions of the period (from the sales cube) and its documents of the kinds that the
        /// chosen report takes.
        /// </summary>
        public void Find()
        {
            var rows = ServiceClientFactory.OlapReportService.BuildReport(OlapReports.SALES, new DateInterval(dateFrom.Value.Date, dateTo.Value.Date.AddDays(1)),
                new List<string> { "SessionID", "SessionNum", "OpenDate" }, new List<string>(), new List<string> { "DishAmountInt" },
                new Dictionary<string, FilterCriteria>()).CallSync().Data;
            sessions.Items.Clear();
            sessions.Items.AddRange(rows.OrderBy(row => (DateTime)row["OpenDate"])
                .Select(row => (object)new Choice<Dictionary<string, object>>(row, string.Format("Session {0} of {1:g}", row["SessionNum"], row["OpenDate"]))).ToArray());
            if (sessions.Items.Count > 0)
                sessions.SelectedIndex = 0;
            documents.Items.Clear();
            if (Kind.Filter == null)
                return;
            var types = typeof(DocumentType).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (DocumentType)f.GetValue(null)).Where(Kind.Filter);
            documents.Items.AddRange(types.SelectMany(type => ServiceClientFactory.DocumentService.GetIncomingDocumentsRecords(type, dateFrom.Value.Date, dateTo.Value.Date).CallSync())
                .OrderBy(r => r.Date)
                .Select(r => (object)new Choice<AbstractDocumentListRecord>(r, string.Format("{0} {1} of {2:d} ({3})", r.Type.GetLocalName(), r.Number, r.Date, string.Join(", ", r.StoresList.Select(s => s.NameLocal)))))
                .ToArray());
        }

        /// <summary>
        /// The chosen report of the chosen session or the ticked documents, rendered.
        /// </summary>
        public StiReport BuildReport()
        {
            if (Kind.Filter == null && sessions.SelectedItem == null)
            {
                throw new InvalidOperationException("Choose a cash session.");
            }
            if (Kind.Filter != null && documents.CheckedItems.Count == 0)
            {
                throw new InvalidOperationException("Tick the documents.");
            }
            return Kind.Create(this).BuildReport().CreateReport().Render();
        }

        /// <summary>
        /// Shows the heading of the ticked stores, departments, user or legal person.
        /// </summary>
        public void ShowHeader()
        {
            var chosen = headerSources.CheckedItems.Cast<Choice<object>>().Select(item => item.Value).ToList();
            PrintTemplateHeaderSettings settings;
            if (chosen.Count > 0 && chosen.All(value => value is Store))
                settings = PrintTemplateHeaderSettingsHelper.Create(chosen.Cast<Store>().ToArray());
            else if (chosen.Count > 0 && chosen.All(value => value is DepartmentEntity))
                settings = PrintTemplateHeaderSettingsHelper.Create(chosen.Cast<DepartmentEntity>());
            else if (chosen.Count == 1 && chosen[0] is User)
                settings = PrintTemplateHeaderSettingsHelper.Create((User)chosen[0]);
            else if (chosen.Count == 1 && chosen[0] is JurPerson)
                settings = PrintTemplateHeaderSettingsHelper.Create((JurPerson)chosen[0], ((JurPerson)chosen[0]).Address, ((JurPerson)chosen[0]).AccountingReasonCode, string.Empty);
            else
                throw new InvalidOperationException("Choose stores, departments, one user or one legal person.");
            var jurPerson = settings.JurPersonSettings;
            headerText.Lines = new[]
            {
                "Company: " + settings.Company,
                "Departments: " + settings.OrgDepartment,
                "Department: " + settings.Department,
                "Legal person: " + string.Join(", ", new[] { jurPerson.Name, jurPerson.Inn, jurPerson.AccountingReasonCode, jurPerson.Address }.Where(s => !string.IsNullOrEmpty(s)))
            };
        }
    }
}
