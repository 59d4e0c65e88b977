// Stand-in for the DevExpress tree list (DevExpress.XtraTreeList: TreeList, TreeListColumn): a DataGridView
// that shows a flat list as a tree, each record under the one whose key is its parent key, indented.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private bool visible;
        private int visibleIndex = -1;

        public TreeListColumn()
        {
            Width = 75;
            Caption = string.Empty;
            Format = new FormatInfo();
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (value && visibleIndex < 0) visibleIndex = int.MaxValue; }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; }
        }

        public int Width { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public FormatInfo Format { get; private set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }

        public bool ReadOnly { get; set; }
    }

    public class TreeList : DataGridView
    {
        private const int IndentWidth = 16;

        private readonly List<KeyValuePair<object, int>> nodes = new List<KeyValuePair<object, int>>();
        private object dataSource;
        private List<TreeListColumn> shown = new List<TreeListColumn>();

        public TreeList()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = System.Drawing.SystemColors.Window;
            Columns = new TreeListColumnCollection();
            RepositoryItems = new RepositoryItemCollection();
            OptionsBehavior = new TreeListOptionsBehavior();
            CellValueNeeded += (s, e) => e.Value = Text(nodes[e.RowIndex].Key, shown[e.ColumnIndex]);
            CellFormatting += (s, e) =>
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                    e.CellStyle.Padding = new Padding(nodes[e.RowIndex].Value * IndentWidth, 0, 0, 0);
            };
        }

        public new TreeListColumnCollection Columns { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        public void RefreshDataSource()
        {
            var list = (dataSource as IList ?? new object[0]).Cast<object>().ToList();
            nodes.Clear();
            var keys = new HashSet<object>(list.Select(r => Field(r, KeyFieldName)));
            foreach (var root in list.Where(r => !keys.Contains(Field(r, ParentFieldName) ?? new object())))
                AddNode(list, root, 0);
            base.RowCount = 0;
            base.Columns.Clear();
            shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            foreach (var column in shown)
                base.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.Caption, Width = column.Width, SortMode = DataGridViewColumnSortMode.NotSortable });
            if (shown.Count > 0)
                base.RowCount = nodes.Count;
            Invalidate();
        }

        private void AddNode(List<object> list, object record, int depth)
        {
            nodes.Add(new KeyValuePair<object, int>(record, depth));
            var key = Field(record, KeyFieldName);
            foreach (var child in list.Where(r => key != null && key.Equals(Field(r, ParentFieldName)) && r != record))
                AddNode(list, child, depth + 1);
        }

        private static object Field(object record, string name)
        {
            var property = name == null ? null : TypeDescriptor.GetProperties(record).Find(name, false);
            return property != null ? property.GetValue(record) : null;
        }

        private static string Text(object record, TreeListColumn column)
        {
            return column.Format.Format(Field(record, column.FieldName));
        }
    }
}
