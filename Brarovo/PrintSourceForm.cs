using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo
{
    /// <summary>
    /// What a template prints, as the document journals and report windows would give it: the saved documents
    /// of its kind chosen from the server's list of a period, or the department and period of a report.
    /// </summary>
    public class PrintSourceForm : Form
    {
        private static readonly Dictionary<TemplateModelType, Tuple<DocumentType, Func<IDocumentTemplateDataProvider>>> DocumentKinds =
            new Dictionary<TemplateModelType, Tuple<DocumentType, Func<IDocumentTemplateDataProvider>>>
            {
                { TemplateModelType.InternalTransfer, DocumentKind(DocumentType.INTERNAL_TRANSFER, () => new InternalTransferDataProvider()) },
                { TemplateModelType.Disassemble, DocumentKind(DocumentType.DISASSEMBLE_DOCUMENT, () => new DisassembleDocumentDataProvider()) },
                { TemplateModelType.Production, DocumentKind(DocumentType.PRODUCTION_DOCUMENT, () => new ProductionDataProvider()) },
                { TemplateModelType.Transformation, DocumentKind(DocumentType.TRANSFORMATION_DOCUMENT, () => new TransformationDocumentDataProvider()) },
                { TemplateModelType.Writeoff, DocumentKind(DocumentType.WRITEOFF_DOCUMENT, () => new WriteoffDataProvider()) },
                { TemplateModelType.Inventory, DocumentKind(DocumentType.INCOMING_INVENTORY, () => new InventoryDocumentDataProvider()) },
                { TemplateModelType.SalesInvoice, DocumentKind(DocumentType.SALES_DOCUMENT, () => new SalesInvoiceDataProvider()) },
                { TemplateModelType.IncomingInvoice, DocumentKind(DocumentType.INCOMING_INVOICE, () => new IncomingInvoiceDataProvider()) },
                { TemplateModelType.OutgoingInvoice, DocumentKind(DocumentType.OUTGOING_INVOICE, () => new OutgoingInvoiceDataProvider(new BuyersBalances())) },
                { TemplateModelType.IncomingReturnedInvoice, DocumentKind(DocumentType.INCOMING_RETURNED_INVOICE, () => new IncomingReturnedInvoiceDataProvider()) },
                { TemplateModelType.ReturnedInvoice, DocumentKind(DocumentType.RETURNED_INVOICE, () => new ReturnedInvoiceDataProvider()) }
            };

        private readonly ComboBox kinds = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly ComboBox departments = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly DateTimePicker dateFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly DateTimePicker dateTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly CheckedListBox documents = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public PrintSourceForm(List<TemplateModelType> modelTypes)
        {
            Text = "Print";
            Size = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            kinds.Items.AddRange(modelTypes.Select(type => (object)new Choice<TemplateModelType>(type, type.GetDescriptionAttr())).ToArray());
            departments.Items.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<Department>().OrderBy(d => d.NameLocal).Select(d => (object)new Choice<Department>(d, d.NameLocal)).ToArray());
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 96 };
            top.Controls.AddRange(new Control[]
            {
                new Label { Text = "Kind", Width = 80 }, kinds, new Label { Text = "Department", Width = 80 }, departments,
                new Label { Text = "From", Width = 80 }, dateFrom, new Label { Text = "to", Width = 30 }, dateTo
            });
            top.SetFlowBreak(kinds, true);
            top.SetFlowBreak(departments, true);
            var ok = new Button { Text = "Print", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(documents);
            Controls.Add(top);
            Controls.Add(ok);
            AcceptButton = ok;
            kinds.SelectedIndexChanged += (s, e) => ListDocuments();
            dateFrom.ValueChanged += (s, e) => ListDocuments();
            dateTo.ValueChanged += (s, e) => ListDocuments();
            if (departments.Items.Count > 0)
            {
                departments.SelectedIndex = 0;
            }
            kinds.SelectedIndex = 0;
        }

        public TemplateModelType Kind
        {
            get { return ((Choice<TemplateModelType>)kinds.SelectedItem).Value; }
            set { kinds.SelectedItem = kinds.Items.Cast<Choice<TemplateModelType>>().First(choice => choice.Value == value); }
        }

        public Department Department
        {
            get { return departments.SelectedItem == null ? null : ((Choice<Department>)departments.SelectedItem).Value; }
        }

        public DateTime DateFrom
        {
            get { return dateFrom.Value.Date; }
            set { dateFrom.Value = value; }
        }

        public DateTime DateTo
        {
            get { return dateTo.Value.Date; }
            set { dateTo.Value = value; }
        }

        /// <summary>
        /// The list rows of the documents of the period, by number; the ticked ones are printed.
        /// </summary>
        public CheckedListBox Documents
        {
            get { return documents; }
        }

        /// <summary>
        /// A provider for what the form names: a document provider that gets the ticked documents from the server,
        /// or a report's provider over its data.
        /// </summary>
        public ITemplateDataProvider CreateProvider()
        {
            Tuple<DocumentType, Func<IDocumentTemplateDataProvider>> kind;
            if (DocumentKinds.TryGetValue(Kind, out kind))
            {
                var provider = kind.Item2();
                provider.SetServerRecords(documents.CheckedItems.Cast<Choice<AbstractDocumentListRecord>>().Select(choice => choice.Value).ToList());
                return provider;
            }
            return ReportSources.CreateProvider(Kind, Department, DateFrom, DateTo);
        }

        private void ListDocuments()
        {
            documents.Items.Clear();
            Tuple<DocumentType, Func<IDocumentTemplateDataProvider>> kind;
            documents.Enabled = kinds.SelectedItem != null && DocumentKinds.TryGetValue(Kind, out kind);
            if (documents.Enabled)
            {
                var records = ServiceClientFactory.DocumentService.GetIncomingDocumentsRecords(DocumentKinds[Kind].Item1, DateFrom, DateTo).CallSync();
                documents.Items.AddRange(records.Select(record => (object)new Choice<AbstractDocumentListRecord>(record,
                    string.Format("{0}  {1:g}  {2}", record.Number, record.Date, record.Comment))).ToArray());
            }
        }

        private static Tuple<DocumentType, Func<IDocumentTemplateDataProvider>> DocumentKind(DocumentType type, Func<IDocumentTemplateDataProvider> provider)
        {
            return Tuple.Create(type, provider);
        }

        /// <summary>
        /// Asks for a text; null when cancelled.
        /// </summary>
        public static string AskText(IWin32Window owner, string caption, string prompt, string text)
        {
            using (var form = new Form { Text = caption, Size = new Size(360, 130), StartPosition = FormStartPosition.CenterParent })
            {
                var box = new TextBox { Text = text, Dock = DockStyle.Top };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(box);
                form.Controls.Add(new Label { Text = prompt, Dock = DockStyle.Top });
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog(owner) == DialogResult.OK ? box.Text : null;
            }
        }

        /// <summary>
        /// Asks which of the items to take.
        /// </summary>
        public static List<T> Choose<T>(IWin32Window owner, string caption, List<T> items)
        {
            using (var form = new Form { Text = caption, Size = new Size(360, 300), StartPosition = FormStartPosition.CenterParent })
            {
                var box = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                box.Items.AddRange(items.Cast<object>().ToArray());
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                return form.ShowDialog(owner) == DialogResult.OK ? box.CheckedItems.Cast<T>().ToList() : new List<T>();
            }
        }
    }
}
