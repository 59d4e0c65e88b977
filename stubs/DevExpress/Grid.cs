// Stand-in for the DevExpress grid (DevExpress.XtraGrid: GridControl, GridView, GridColumn and their options,
// appearances, events and hit info): a DataGridView in virtual mode that the view fills from the data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText,
        Custom
    }

    public class ControlNavigator
    {
        public string Name { get; set; }
    }

    public class ViewRepositoryCollection : List<BaseView>
    {
    }

    /// <summary>
    /// Shows the rows of its main view. DataSource is a list (an IBindingList is followed as it changes);
    /// setting it, RefreshDataSource and EndUpdate reload the rows.
    /// </summary>
    public class GridControl : DataGridView
    {
        public const int InvalidRowHandle = int.MinValue;

        private object dataSource;
        private BaseView mainView;
        private int updateCount;

        public GridControl()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }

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

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                    value.GridControl = this;
            }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public ControlNavigator EmbeddedNavigator { get; private set; }

        public void RefreshDataSource()
        {
            if (updateCount == 0 && mainView != null)
                mainView.RefreshData();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RefreshDataSource();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshDataSource();
        }

        private void DataSourceListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshDataSource();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowMove = true;
        }

        public bool AllowEdit { get; set; }

        public bool AllowFocus { get; set; }

        public bool AllowMove { get; set; }

        public DefaultBoolean AllowSort { get; set; }

        public bool ReadOnly { get; set; }

        public bool ShowInCustomizationForm { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; }

        public bool AllowFilter { get; set; }
    }

    /// <summary>
    /// A column of a grid view: the row's property named FieldName, or, for an unbound column, the value
    /// that the view's CustomUnboundColumnData gives (else that property). A column shows when Visible;
    /// VisibleIndex orders it.
    /// The rows are grouped by the columns with a GroupIndex (0 and up): their equal values stand together.
    /// </summary>
    public class GridColumn
    {
        private bool visible;
        private int visibleIndex = -1;
        private int groupIndex = -1;

        public GridColumn()
        {
            Width = 75;
            Caption = string.Empty;
            DisplayFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (value && visibleIndex < 0) visibleIndex = int.MaxValue; RefreshView(); }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; RefreshView(); }
        }

        public int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; RefreshView(); }
        }

        public int Width { get; set; }

        public int MinWidth { get; set; }

        public int MaxWidth { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public FormatInfo DisplayFormat { get; private set; }

        public ColumnSortMode SortMode { get; set; }

        public OptionsColumn OptionsColumn { get; private set; }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        public GridView View { get; internal set; }

        public override string ToString()
        {
            return Caption;
        }

        private void RefreshView()
        {
            if (View != null)
                View.RefreshData();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this[fieldName];
        }

        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        public new void Add(GridColumn column)
        {
            column.View = view;
            base.Add(column);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility
    {
        Auto,
        Always,
        Never
    }

    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                OnGridControlChanged();
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public virtual void RefreshData()
        {
        }

        protected virtual void OnGridControlChanged()
        {
        }
    }

    /// <summary>
    /// The filter of a view's columns; the stand-in's views hold no column filter, so clearing leaves the rows.
    /// A filter of the rows (CustomRowFilter) that changes tells it through OnChanged.
    /// </summary>
    public class ViewFilter
    {
        public event EventHandler Changed;

        public void Clear()
        {
        }

        public void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public object Row { get; private set; }

        public object Value { get; set; }

        public bool IsGetData { get; private set; }

        public bool IsSetData
        {
            get { return !IsGetData; }
        }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow)
        {
            ListSourceRow = listSourceRow;
            Visible = true;
        }

        public int ListSourceRow { get; private set; }

        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }

        public bool InRow
        {
            get { return RowHandle != GridControl.InvalidRowHandle; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            Editable = true;
            AutoPopulateColumns = true;
        }

        public bool Editable { get; set; }

        public bool ReadOnly { get; set; }

        public bool AutoPopulateColumns { get; set; }

        public EditorShowMode EditorShowMode { get; set; }
    }

    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public enum GroupDrawMode
    {
        Default,
        Standard,
        Office2003
    }

    public class GridOptionsLayoutColumns
    {
        public bool AddNewColumns { get; set; }

        public bool RemoveOldColumns { get; set; }
    }

    public class GridOptionsLayout
    {
        public GridOptionsLayout()
        {
            Columns = new GridOptionsLayoutColumns();
        }

        public GridOptionsLayoutColumns Columns { get; private set; }
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }

        public bool AutoMoveRowFocus { get; set; }
    }

    public class GridOptionsView
    {
        public GridOptionsView()
        {
            ShowGroupPanel = true;
            ShowColumnHeaders = true;
            ShowIndicator = true;
            ColumnAutoWidth = true;
        }

        public bool ShowGroupPanel { get; set; }

        public bool ShowColumnHeaders { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowDetailButtons { get; set; }

        public bool EnableAppearanceOddRow { get; set; }

        public bool ColumnAutoWidth { get; set; }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public GroupDrawMode GroupDrawMode { get; set; }

        public bool ShowGroupedColumns { get; set; }

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }

        public bool EnableFooterMenu { get; set; }

        public bool EnableGroupPanelMenu { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; }

        public bool AllowFilterEditor { get; set; }

        public bool AllowMRUFilterList { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowGroup { get; set; }
    }

    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; }

        public bool ShowColumnHeaderHints { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }

        public bool UseIndicatorForSelection { get; set; }

        /// <summary>
        /// Whether several rows can be selected at once (with Ctrl or Shift).
        /// </summary>
        public bool MultiSelect { get; set; }
    }

    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            FocusedCell = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
            HorzLine = new AppearanceObject();
            OddRow = new AppearanceObject();
            Row = new AppearanceObject();
            SelectedRow = new AppearanceObject();
        }

        public AppearanceObject FocusedCell { get; private set; }

        public AppearanceObject FocusedRow { get; private set; }

        public AppearanceObject HideSelectionRow { get; private set; }

        public AppearanceObject HorzLine { get; private set; }

        public AppearanceObject OddRow { get; private set; }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject SelectedRow { get; private set; }
    }

    /// <summary>
    /// The rows of the grid's data source, in the order of SortInfo and kept by CustomRowFilter; a row handle
    /// is the row's place in that order. ShowEditor opens the column's repository editor over the focused cell;
    /// the editor's value goes into the row at once.
    /// </summary>
    public class GridView : BaseView
    {
        private readonly List<int> rows = new List<int>();
        private readonly List<GridColumn> shownColumns = new List<GridColumn>();
        private IList list;
        private PropertyDescriptorCollection properties;
        private Type itemType;
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private int initCount;
        private int dataUpdateCount;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection();
            ActiveFilter = new ViewFilter();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsView = new GridOptionsView();
            OptionsMenu = new GridOptionsMenu();
            OptionsFilter = new GridOptionsFilter();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsHint = new GridOptionsHint();
            OptionsSelection = new GridOptionsSelection();
            OptionsLayout = new GridOptionsLayout();
            OptionsNavigation = new GridOptionsNavigation();
            Appearance = new GridViewAppearances();
        }

        public event EventHandler DoubleClick;

        public GridOptionsLayout OptionsLayout { get; private set; }

        public GridOptionsNavigation OptionsNavigation { get; private set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>
        /// Holds the rows as they are until EndDataUpdate, which reloads them.
        /// </summary>
        public void BeginDataUpdate()
        {
            dataUpdateCount++;
        }

        public void EndDataUpdate()
        {
            if (dataUpdateCount > 0 && --dataUpdateCount == 0)
                RefreshData();
        }

        /// <summary>
        /// The handles of the selected rows (the focused one where none is selected).
        /// </summary>
        public int[] GetSelectedRows()
        {
            var grid = GridControl;
            if (grid == null)
                return new int[0];
            var selected = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i < rows.Count).OrderBy(i => i).ToArray();
            return selected.Length > 0 || focusedRowHandle < 0 ? selected : new[] { focusedRowHandle };
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event RowFilterEventHandler CustomRowFilter;

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public ViewFilter ActiveFilter { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridOptionsFilter OptionsFilter { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsHint OptionsHint { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridViewAppearances Appearance { get; private set; }

        public ScrollVisibility HorzScrollVisibility { get; set; }

        public ScrollVisibility VertScrollVisibility { get; set; }

        public BaseEdit ActiveEditor { get; private set; }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (value < 0 || value >= rows.Count)
                    return;
                MoveCurrentCell(value, FocusedColumn);
                SetFocusedRow(value);
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                var grid = GridControl;
                return grid != null && grid.CurrentCell != null && grid.CurrentCell.ColumnIndex < shownColumns.Count
                    ? shownColumns[grid.CurrentCell.ColumnIndex]
                    : shownColumns.FirstOrDefault();
            }
            set
            {
                if (focusedRowHandle >= 0 && shownColumns.Contains(value))
                    MoveCurrentCell(focusedRowHandle, value);
            }
        }

        public override void BeginInit()
        {
            initCount++;
        }

        public override void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                RefreshData();
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? list[rows[rowHandle]] : null;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            var handle = rows.IndexOf(dataSourceIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : GridControl.InvalidRowHandle;
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
        {
            var row = list[listSourceRowIndex];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var args = new CustomColumnDataEventArgs(column, listSourceRowIndex, row, null, true);
                if (CustomUnboundColumnData != null)
                    CustomUnboundColumnData(this, args);
                if (args.Value != null)
                    return args.Value;
            }
            var property = column.FieldName == null ? null : properties.Find(column.FieldName, false);
            return property != null ? property.GetValue(row) : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? GetListSourceRowCellValue(rows[rowHandle], column) : null;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle < 0 || rowHandle >= rows.Count)
                return;
            var row = list[rows[rowHandle]];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                if (CustomUnboundColumnData != null)
                    CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, rows[rowHandle], row, value, false));
            }
            else
            {
                var property = properties.Find(column.FieldName, false);
                if (property != null && !property.IsReadOnly)
                    property.SetValue(row, value);
            }
            if (GridControl != null)
                GridControl.InvalidateRow(rowHandle);
        }

        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            var hit = GridControl.HitTest(point.X, point.Y);
            return new ViewInfo.GridHitInfo(hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader
                ? hit.RowIndex
                : GridControl.InvalidRowHandle);
        }

        /// <summary>
        /// Opens the editor of the focused column over the focused cell, when the view and column are editable.
        /// </summary>
        public void ShowEditor()
        {
            HideEditor();
            var column = FocusedColumn;
            if (GridControl == null || column == null || focusedRowHandle < 0 || !OptionsBehavior.Editable
                || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit)
                return;
            var rowHandle = focusedRowHandle;
            var editor = (column.ColumnEdit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = GetRowCellValue(rowHandle, column);
            editor.Bounds = GridControl.GetCellDisplayRectangle(shownColumns.IndexOf(column), rowHandle, false);
            editor.EditValueChanged += (s, e) => SetRowCellValue(rowHandle, column, editor.EditValue);
            editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) HideEditor(); };
            GridControl.Controls.Add(editor);
            ActiveEditor = editor;
            editor.Focus();
        }

        public void HideEditor()
        {
            if (ActiveEditor == null)
                return;
            var editor = ActiveEditor;
            ActiveEditor = null;
            if (editor is ComboBoxEdit)
                ((ComboBoxEdit)editor).ClosePopup();
            GridControl.Controls.Remove(editor);
            editor.Dispose();
        }

        /// <summary>
        /// Reloads the rows from the data source, keeping the focused row where it still stands.
        /// </summary>
        public override void RefreshData()
        {
            var grid = GridControl;
            if (grid == null || initCount > 0 || dataUpdateCount > 0)
                return;
            HideEditor();
            grid.MultiSelect = OptionsSelection.MultiSelect;
            var source = grid.DataSource is IListSource ? ((IListSource)grid.DataSource).GetList() : grid.DataSource as IList;
            list = source ?? new object[0];
            properties = ListBindingHelper.GetListItemProperties(list);
            BuildColumns();
            rows.Clear();
            for (var i = 0; i < list.Count; i++)
            {
                var args = new RowFilterEventArgs(i);
                if (CustomRowFilter != null)
                    CustomRowFilter(this, args);
                if (!args.Handled || args.Visible)
                    rows.Add(i);
            }
            Sort();
            var focused = focusedRowHandle;
            grid.RowCount = grid.ColumnCount > 0 ? rows.Count : 0;
            grid.Invalidate();
            if (rows.Count == 0)
                SetFocusedRow(GridControl.InvalidRowHandle);
            else
                FocusedRowHandle = Math.Max(0, Math.Min(focused, rows.Count - 1));
        }

        protected override void OnGridControlChanged()
        {
            var grid = GridControl;
            grid.CellValueNeeded += (s, e) =>
            {
                if (e.RowIndex < rows.Count && e.ColumnIndex < shownColumns.Count)
                    e.Value = GetRowCellValue(e.RowIndex, shownColumns[e.ColumnIndex]);
            };
            grid.CellFormatting += GridCellFormatting;
            grid.CellPainting += GridCellPainting;
            grid.CurrentCellChanged += (s, e) =>
            {
                if (grid.CurrentCell != null && grid.CurrentCell.RowIndex != focusedRowHandle)
                {
                    HideEditor();
                    SetFocusedRow(grid.CurrentCell.RowIndex);
                }
            };
            grid.CellMouseClick += (s, e) =>
            {
                var column = e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.ColumnIndex < shownColumns.Count ? shownColumns[e.ColumnIndex] : null;
                if (column != null && e.Button == MouseButtons.Left && column.ColumnEdit is RepositoryItemCheckEdit)
                {
                    // A check cell changes at the click, as the check edit would.
                    if (OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit)
                        SetRowCellValue(e.RowIndex, column, !true.Equals(GetRowCellValue(e.RowIndex, column)));
                    return;
                }
                if (e.RowIndex >= 0 && e.RowIndex == focusedRowHandle && e.Button == MouseButtons.Left)
                    ShowEditor();
            };
            grid.CellMouseDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && DoubleClick != null)
                    DoubleClick(this, EventArgs.Empty);
            };
        }

        private void BuildColumns()
        {
            var grid = GridControl;
            var visible = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            if (!Appearance.FocusedRow.BackColor.IsEmpty)
                grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (!Appearance.FocusedRow.ForeColor.IsEmpty)
                grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            var listItemType = ListBindingHelper.GetListItemType(list);
            if (visible.SequenceEqual(shownColumns) && grid.ColumnCount == visible.Count && listItemType == itemType)
                return;
            itemType = listItemType;
            grid.RowCount = 0;
            grid.Columns.Clear();
            shownColumns.Clear();
            shownColumns.AddRange(visible);
            foreach (var column in visible)
            {
                var property = column.FieldName == null ? null : properties.Find(column.FieldName, false);
                var isBool = column.ColumnEdit is RepositoryItemCheckEdit || column.UnboundType == UnboundColumnType.Boolean
                    || column.UnboundType == UnboundColumnType.Bound && property != null && property.PropertyType == typeof(bool);
                DataGridViewColumn gridColumn = isBool ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Name;
                gridColumn.HeaderText = column.Caption;
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.MinimumWidth = Math.Max(column.MinWidth, 2);
                gridColumn.Width = Math.Max(column.Width, gridColumn.MinimumWidth);
                if (column.MaxWidth > 0)
                    gridColumn.Width = Math.Min(gridColumn.Width, column.MaxWidth);
                gridColumn.AutoSizeMode = OptionsView.ColumnAutoWidth && column.MaxWidth == 0
                    ? DataGridViewAutoSizeColumnMode.Fill
                    : DataGridViewAutoSizeColumnMode.None;
                if (column.DisplayFormat.FormatType != FormatType.None)
                    gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                grid.Columns.Add(gridColumn);
            }
        }

        private void Sort()
        {
            var sortInfo = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
                .Select(c => new GridColumnSortInfo(c, ColumnSortOrder.Ascending)).Concat(SortInfo).ToList();
            if (sortInfo.Count == 0)
                return;
            var keys = rows.ToDictionary(r => r, r => sortInfo.Select(s => SortKey(r, s.Column)).ToArray());
            rows.Sort((a, b) =>
            {
                for (var i = 0; i < sortInfo.Count; i++)
                {
                    var result = Comparer.Default.Compare(keys[a][i], keys[b][i]);
                    if (result != 0)
                        return sortInfo[i].SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
                return a.CompareTo(b);
            });
        }

        private object SortKey(int listSourceRow, GridColumn column)
        {
            var value = GetListSourceRowCellValue(listSourceRow, column);
            return column.SortMode == ColumnSortMode.DisplayText || !(value is IComparable) ? column.DisplayFormat.Format(value) : value;
        }

        private void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex >= shownColumns.Count)
                return;
            var appearance = (OptionsView.EnableAppearanceOddRow && e.RowIndex % 2 == 1 ? Appearance.OddRow : Appearance.Row).Clone();
            if (CustomDrawCell != null)
                CustomDrawCell(this, new RowCellCustomDrawEventArgs(e.RowIndex, shownColumns[e.ColumnIndex], e.Value, appearance));
            if (!appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Font != null)
                e.CellStyle.Font = appearance.Font;
        }

        /// <summary>
        /// Mono draws no struck-out text: the line goes over the text of a cell whose font is struck out.
        /// </summary>
        private static void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.CellStyle.Font == null || !e.CellStyle.Font.Strikeout || !(e.FormattedValue is string))
                return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            var width = TextRenderer.MeasureText(Convert.ToString(e.FormattedValue), e.CellStyle.Font).Width;
            var y = e.CellBounds.Top + e.CellBounds.Height / 2;
            var selected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (var pen = new Pen(selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor))
                e.Graphics.DrawLine(pen, e.CellBounds.Left + 2, y, e.CellBounds.Left + 2 + Math.Min(width, e.CellBounds.Width - 4), y);
            e.Handled = true;
        }

        private void MoveCurrentCell(int rowHandle, GridColumn column)
        {
            var grid = GridControl;
            if (grid == null || rowHandle >= grid.RowCount || grid.ColumnCount == 0)
                return;
            var columnIndex = Math.Max(0, shownColumns.IndexOf(column));
            if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != rowHandle || grid.CurrentCell.ColumnIndex != columnIndex)
                grid.CurrentCell = grid.Rows[rowHandle].Cells[columnIndex];
        }

        private void SetFocusedRow(int rowHandle)
        {
            if (rowHandle == focusedRowHandle)
                return;
            var previous = focusedRowHandle;
            focusedRowHandle = rowHandle;
            if (FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, rowHandle));
        }
    }
}
