using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.Framework.UI.Common
{
    public enum DataType
    {
        Text,
        String,
        Integer,
        Decimal
    }

    /// <summary>
    /// The text editor of the back office's forms, with the properties of the back office's editors.
    /// </summary>
    public class BrarovoTextEdit : TextEdit
    {
        public BrarovoTextEdit()
            : base(new RepositoryItemSearchTextEdit())
        {
        }

        public new RepositoryItemSearchTextEdit Properties
        {
            get { return (RepositoryItemSearchTextEdit)base.Properties; }
        }

        public bool AllowNegativNumber { get; set; }

        public DefaultBoolean AllowNullInput { get; set; }

        public DataType DataType { get; set; }

        public decimal MaxDecimalValue { get; set; }

        public decimal MinDecimalValue { get; set; }

        public bool SelectAllOnEnter { get; set; }
    }

    public class RepositoryItemSearchTextEdit : RepositoryItemTextEdit
    {
        public bool AllowNegativNumber { get; set; }

        public bool ClearValueOnProprtiesChange { get; set; }

        public DataType DataType { get; set; }

        public string ErrorCaption { get; set; }

        public string ErrorMessage { get; set; }

        public decimal MaxDecimalValue { get; set; }

        public decimal MinDecimalValue { get; set; }

        public bool SelectAllOnEnter { get; set; }
    }

    /// <summary>
    /// A search box over a grid: the grid shows only the rows in one of whose added columns the typed text
    /// stands (in any case); an empty box shows all.
    /// </summary>
    public class SearchTextEdit : BrarovoTextEdit
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private GridControl grid;

        public GridControl Grid
        {
            get { return grid; }
            set
            {
                if (View != null)
                    View.CustomRowFilter -= ViewCustomRowFilter;
                grid = value;
                if (View != null)
                    View.CustomRowFilter += ViewCustomRowFilter;
            }
        }

        public void Add(GridColumn column)
        {
            columns.Add(column);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (View != null)
            {
                View.RefreshData();
                View.ActiveFilter.OnChanged();
            }
        }

        private GridView View
        {
            get { return grid != null ? grid.MainView as GridView : null; }
        }

        private void ViewCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var text = Convert.ToString(EditValue);
            if (string.IsNullOrEmpty(text))
                return;
            e.Visible = columns.Any(column => column.DisplayFormat.Format(View.GetListSourceRowCellValue(e.ListSourceRow, column))
                .IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
            e.Handled = true;
        }
    }
}
