// Stand-in for the DevExpress vertical grid (DevExpress.XtraVerticalGrid: VGridControl, EditorRow,
// CustomUnboundData): a DataGridView turned on its side, one column per record and one row per editor row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; }

        public string FieldName { get; set; }

        public RepositoryItem RowEdit { get; set; }

        public string UnboundExpression { get; set; }

        public UnboundColumnType UnboundType { get; set; }
    }

    public class BaseRow
    {
        public BaseRow()
        {
            Properties = new RowProperties();
            Visible = true;
        }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public int Height { get; set; }

        public RowProperties Properties { get; private set; }
    }

    public class EditorRow : BaseRow
    {
    }

    public class VGridRows : List<BaseRow>
    {
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CustomDataEventArgs : EventArgs
    {
        public CustomDataEventArgs(BaseRow row, int listSourceRowIndex, object value, bool isGetData)
        {
            Row = row;
            ListSourceRowIndex = listSourceRowIndex;
            Value = value;
            IsGetData = isGetData;
        }

        public BaseRow Row { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public object Value { get; set; }

        public bool IsGetData { get; private set; }

        public bool IsSetData
        {
            get { return !IsGetData; }
        }
    }

    public delegate void CustomDataEventHandler(object sender, CustomDataEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// Shows each record of its data source as a column; a row shows the record's FieldName property, or the
    /// value that CustomUnboundData gives for an unbound row. A typed cell text is parsed after the row's
    /// edit format and set back the same way. An IBindingList is followed as it changes.
    /// </summary>
    public class VGridControl : DataGridView
    {
        private object dataSource;
        private IList list = new object[0];

        public VGridControl()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
            ColumnHeadersVisible = false;
            RowHeadersWidth = 90;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = false;
            BackgroundColor = System.Drawing.SystemColors.Window;
            Rows = new VGridRows();
            RepositoryItems = new RepositoryItemCollection();
            CellValueNeeded += (s, e) => e.Value = Format(Rows[e.RowIndex], GetValue(Rows[e.RowIndex], e.ColumnIndex));
            CellValuePushed += GridCellValuePushed;
        }

        public event CustomDataEventHandler CustomUnboundData;

        public new VGridRows Rows { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                var bindingList = dataSource as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged -= DataSourceListChanged;
                dataSource = value;
                bindingList = dataSource as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged += DataSourceListChanged;
                RefreshDataSource();
            }
        }

        /// <summary>
        /// The index of the focused record, -1 where there is none.
        /// </summary>
        public int FocusedRecord
        {
            get { return CurrentCell != null ? CurrentCell.ColumnIndex : -1; }
            set
            {
                if (value >= 0 && value < ColumnCount && base.Rows.Count > 0)
                    CurrentCell = base.Rows[CurrentCell != null ? CurrentCell.RowIndex : 0].Cells[value];
            }
        }

        public void RefreshDataSource()
        {
            if (IsCurrentCellInEditMode)
                CancelEdit();
            list = dataSource as IList ?? new object[0];
            var focused = FocusedRecord;
            base.RowCount = 0;
            Columns.Clear();
            for (var i = 0; i < list.Count; i++)
                Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable, Width = 70 });
            var shown = Rows.Where(r => r.Visible).ToList();
            if (list.Count > 0)
            {
                base.RowCount = shown.Count;
                for (var i = 0; i < shown.Count; i++)
                    base.Rows[i].HeaderCell.Value = shown[i].Properties.Caption;
                if (focused >= 0)
                    FocusedRecord = Math.Min(focused, list.Count - 1);
            }
            Invalidate();
        }

        private object GetValue(BaseRow row, int record)
        {
            if (record >= list.Count)
                return null;
            if (row.Properties.UnboundType != UnboundColumnType.Bound)
            {
                var args = new CustomDataEventArgs(row, record, null, true);
                if (CustomUnboundData != null)
                    CustomUnboundData(this, args);
                return args.Value;
            }
            var property = TypeDescriptor.GetProperties(list[record]).Find(row.Properties.FieldName, false);
            return property != null ? property.GetValue(list[record]) : null;
        }

        private static string Format(BaseRow row, object value)
        {
            return row.Properties.RowEdit != null ? row.Properties.RowEdit.DisplayFormat.Format(value) : Convert.ToString(value);
        }

        private void GridCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var row = Rows.Where(r => r.Visible).ElementAt(e.RowIndex);
            var text = Convert.ToString(e.Value);
            object value = text;
            var format = row.Properties.RowEdit != null ? row.Properties.RowEdit.EditFormat.FormatString : null;
            if (row.Properties.UnboundType == UnboundColumnType.DateTime)
            {
                DateTime time;
                if (!DateTime.TryParseExact(text, format ?? "T", CultureInfo.CurrentCulture, DateTimeStyles.None, out time)
                    && !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out time))
                    return;
                value = time;
            }
            if (row.Properties.UnboundType != UnboundColumnType.Bound)
            {
                if (CustomUnboundData != null)
                    CustomUnboundData(this, new CustomDataEventArgs(row, e.ColumnIndex, value, false));
            }
            else
            {
                var property = TypeDescriptor.GetProperties(list[e.ColumnIndex]).Find(row.Properties.FieldName, false);
                if (property != null)
                    property.SetValue(list[e.ColumnIndex], Convert.ChangeType(value, property.PropertyType, CultureInfo.CurrentCulture));
            }
        }

        private void DataSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && list.Count == ColumnCount)
                InvalidateColumn(e.NewIndex);
            else
                BeginInvokeOrRun(RefreshDataSource);
        }

        private void BeginInvokeOrRun(Action action)
        {
            if (IsHandleCreated && IsCurrentCellInEditMode)
                BeginInvoke(action);
            else
                action();
        }
    }
}
