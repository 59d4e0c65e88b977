using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Common.BackgroundTask;
using TelteBex.Core;

namespace Brarovo
{
    /// <summary>
    /// The export of documents to 1C (004): the period, processed documents only or all, the document kinds and
    /// the stores; Load fills the rows in the background (Cancel stops it), the ticked rows are exported as
    /// CSV files into a chosen folder.
    /// </summary>
    public class Export1CForm : Form
    {
        private readonly List<Store> storeList;
        private readonly DateTimePicker dateFrom = new DateTimePicker { Name = "dateFrom", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly DateTimePicker dateTo = new DateTimePicker { Name = "dateTo", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly CheckBox includeUnprocessed = new CheckBox { Name = "includeUnprocessed", Text = "Include unprocessed", AutoSize = true };
        private readonly CheckedListBox types = new CheckedListBox { Name = "types", Dock = DockStyle.Top, Height = 130, CheckOnClick = true };
        private readonly CheckedListBox stores = new CheckedListBox { Name = "stores", Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Button load = new Button { Name = "load", Text = "Load" };
        private readonly Button cancel = new Button { Name = "cancel", Text = "Cancel", Enabled = false };
        private readonly Button export = new Button { Name = "export", Text = "Export..." };
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Label counts = new Label { Name = "counts", Dock = DockStyle.Bottom, Height = 18 };
        private readonly Label status = new Label { Name = "status", Dock = DockStyle.Bottom, Height = 34 };
        private readonly LoadWorker worker = new LoadWorker();
        private List<ExportDocumentRecordWrapper> rows = new List<ExportDocumentRecordWrapper>();
        private string leftOut;

        public Export1CForm(IEnumerable<Store> stores)
        {
            Text = "Export to 1C";
            Width = 760;
            Height = 560;
            storeList = stores.ToList();
            types.Items.AddRange(ExternalDocumentType.Values.Select(type => (object)type.GetLocalName()).ToArray());
            this.stores.Items.AddRange(storeList.Select(store => (object)store.NameLocal).ToArray());
            for (var i = 0; i < types.Items.Count; i++)
                types.SetItemChecked(i, true);
            for (var i = 0; i < this.stores.Items.Count; i++)
                this.stores.SetItemChecked(i, true);

            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Export", DataPropertyName = "Export", HeaderText = "Export", Width = 50 });
            foreach (var column in new[] { "DocumentType", "Number", "Date", "Departments", "SumWithNds", "Comment", "Processed", "LastExport" })
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = column, DataPropertyName = column, HeaderText = column, ReadOnly = true });
            grid.CellContentClick += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            grid.CellValueChanged += (s, e) => ShowCounts();

            load.Click += (s, e) => LoadDocuments();
            cancel.Click += (s, e) => worker.CancelAsync();
            export.Click += (s, e) => ChooseFolderAndExport();
            worker.DoWork += (s, e) => e.Result = ((Csv1CLoader)e.Argument).GetDocuments(true, worker);
            worker.RunWorkerCompleted += Loaded;

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.AddRange(new Control[] { new Label { Text = "From", AutoSize = true }, dateFrom, new Label { Text = "to", AutoSize = true }, dateTo, includeUnprocessed, load, cancel, export });
            var left = new Panel { Dock = DockStyle.Left, Width = 200 };
            left.Controls.Add(this.stores);
            left.Controls.Add(types);
            Controls.Add(grid);
            Controls.Add(left);
            Controls.Add(top);
            Controls.Add(counts);
            Controls.Add(status);
        }

        /// <summary>
        /// Loads the documents of the chosen period, kinds and stores in the background.
        /// </summary>
        public void LoadDocuments()
        {
            var loader = new Csv1CLoader(includeUnprocessed.Checked, new DateInterval(dateFrom.Value.Date, dateTo.Value.Date),
                types.CheckedIndices.Cast<int>().Select(i => ExternalDocumentType.Values[i]).ToList(),
                stores.CheckedIndices.Cast<int>().Select(i => storeList[i]).ToList());
            var withoutCode = loader.StoresWithEmptyCodes;
            leftOut = withoutCode.Count > 0 ? " Stores without a code are left out: " + string.Join(", ", withoutCode.Select(store => store.NameLocal)) + "." : "";
            status.Text = "Loading..." + leftOut;
            load.Enabled = false;
            cancel.Enabled = true;
            worker.RunWorkerAsync(loader);
        }

        /// <summary>
        /// Writes the ticked rows into the folder; the message names the files written, or why none could be.
        /// </summary>
        public string Export(string folder)
        {
            try
            {
                var message = Csv1CWriter.Export(rows, folder);
                grid.Refresh();
                return message;
            }
            catch (BrarovoException ex)
            {
                return ex.Message;
            }
        }

        private void Loaded(object sender, RunWorkerCompletedEventArgs e)
        {
            load.Enabled = true;
            cancel.Enabled = false;
            if (e.Error != null)
            {
                status.Text = e.Error.Message;
                return;
            }
            rows = (List<ExportDocumentRecordWrapper>)e.Result;
            grid.DataSource = new BindingList<ExportDocumentRecordWrapper>(rows);
            ShowCounts();
            status.Text = (worker.CancellationPending ? "Loading cancelled." : "Loaded.") + leftOut;
        }

        private void ShowCounts()
        {
            ExportDocumentRecordWrapper.TotalCount = rows.Count;
            ExportDocumentRecordWrapper.ActiveCount = rows.Sum(row => row.IsActiveCount);
            counts.Text = rows.Count > 0 ? "Export " + rows[0].TotalInfo : "";
        }

        private void ChooseFolderAndExport()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    MessageBox.Show(this, Export(dialog.SelectedPath), Text);
            }
        }

        /// <summary>
        /// The background load, whose cancellation the loader reads.
        /// </summary>
        private sealed class LoadWorker : BackgroundWorker, IWorkerState
        {
            public LoadWorker()
            {
                WorkerSupportsCancellation = true;
            }
        }
    }
}
