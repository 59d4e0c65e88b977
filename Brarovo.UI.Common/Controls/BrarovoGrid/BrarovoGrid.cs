using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.UI.Common.Helpers;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
    /// <summary>
    /// Builds the items of a grid's context menu.
    /// </summary>
    public class DefaultMenuItemsFactory
    {
    }

    /// <summary>
    /// The back office's grid. With RestoreLayout its column widths are kept (in the layouts folder, under
    /// its screen's and its own name) when it closes, and UpdateSettings, called once its rows are loaded,
    /// gives them back.
    /// </summary>
    public class BrarovoGrid : GridControl
    {
        public bool ColumnsRemovingAvailable { get; set; }

        public DefaultMenuItemsFactory MenuItemsFactory { get; set; }

        public bool RestoreLayout { get; set; }

        public bool ShowAddMenuItem { get; set; }

        public bool ShowClipboardMenu { get; set; }

        public bool ShowContextMenu { get; set; }

        public bool ShowDeleteMenuItem { get; set; }

        public bool ShowEditMenuItem { get; set; }

        public bool UseMultyColumnSortHelper { get; set; }

        /// <summary>
        /// Whether the column widths are kept when the grid closes (with RestoreLayout).
        /// </summary>
        public bool SaveLayout { get; set; } = true;

        /// <summary>
        /// The text shown over the grid while it has no rows.
        /// </summary>
        public string EmptyGridLabel { get; set; }

        public Font EmptyGridLabelFont { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (RowCount == 0 && !string.IsNullOrEmpty(EmptyGridLabel))
                TextRenderer.DrawText(e.Graphics, EmptyGridLabel, EmptyGridLabelFont ?? Font, ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        public void UpdateSettings()
        {
            if (!RestoreLayout || !File.Exists(LayoutPath))
                return;
            foreach (var line in File.ReadAllLines(LayoutPath).Select(l => l.Split('=', ';')))
            {
                var column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Name == line[0]);
                if (column == null || line.Length < 3)
                    continue;
                if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                    column.FillWeight = float.Parse(line[2], CultureInfo.InvariantCulture);
                else
                    column.Width = int.Parse(line[1], CultureInfo.InvariantCulture);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (RestoreLayout && SaveLayout && Columns.Count > 0 && !RecreatingHandle)
            {
                Directory.CreateDirectory(RMSLayoutSaveHelper.GetSaveDir());
                File.WriteAllLines(LayoutPath, Columns.Cast<DataGridViewColumn>().Where(c => !string.IsNullOrEmpty(c.Name)).Select(c => c.Name + "=" + c.Width + ";" + c.FillWeight.ToString(CultureInfo.InvariantCulture)));
            }
            base.OnHandleDestroyed(e);
        }

        private string LayoutPath
        {
            get
            {
                var owner = Parent;
                while (owner != null && !(owner is UserControl || owner is Form))
                    owner = owner.Parent;
                return Path.Combine(RMSLayoutSaveHelper.GetSaveDir(), (owner != null ? owner.GetType().Name + "." : string.Empty) + Name + ".layout");
            }
        }
    }

    public class FocusedDataRecordChangedEventArgs : EventArgs
    {
        public FocusedDataRecordChangedEventArgs(int focusedRowHandle)
        {
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    /// <summary>
    /// A column that may carry the id of the data that it shows.
    /// </summary>
    public class BrarovoGridColumn : GridColumn
    {
        public object BoundedDataId { get; set; }
    }

    public class BrarovoGridView : GridView
    {
        public BrarovoGridView()
        {
            FocusedRowChanged += (s, e) => FocusedDataRecordChanged?.Invoke(this, new FocusedDataRecordChangedEventArgs(e.FocusedRowHandle));
        }

        /// <summary>
        /// The focus moved to another row (or to none).
        /// </summary>
        public event EventHandler<FocusedDataRecordChangedEventArgs> FocusedDataRecordChanged;

        public bool AllowCopy { get; set; }

        public bool AllowCut { get; set; }

        public bool AllowPaste { get; set; }
    }

    public static class GridViewExtensions
    {
        /// <summary>
        /// The row of the focused row handle, or null.
        /// </summary>
        public static T GetFocusedRow<T>(this GridView view) where T : class
        {
            return view.GetRow(view.FocusedRowHandle) as T;
        }

        public static T GetRow<T>(this GridView view, int rowHandle) where T : class
        {
            return view.GetRow(rowHandle) as T;
        }

        /// <summary>
        /// The rows of the selected row handles.
        /// </summary>
        public static IEnumerable<T> GetSelectedRecords<T>(this GridView view) where T : class
        {
            return view.GetSelectedRows().Select(handle => view.GetRow(handle)).OfType<T>();
        }

        /// <summary>
        /// The rows that the grid's view shows, in its order (only the selected ones where selectedOnly).
        /// </summary>
        public static IEnumerable<T> GetRows<T>(this GridControl grid, bool selectedOnly) where T : class
        {
            var view = (GridView)grid.MainView;
            var handles = selectedOnly ? view.GetSelectedRows() : Enumerable.Range(0, view.RowCount);
            return handles.Select(handle => view.GetRow(handle)).OfType<T>();
        }
    }

    /// <summary>
    /// Keeps the focus on the same row (the equal one) while a grid's rows are reloaded within its using.
    /// </summary>
    public sealed class GridSelectionSaver<T> : IDisposable where T : class
    {
        private readonly GridView view;
        private readonly T focused;

        public GridSelectionSaver(GridView view)
        {
            this.view = view;
            focused = view.GetFocusedRow<T>();
        }

        public void Dispose()
        {
            if (focused == null)
                return;
            for (var handle = 0; handle < view.RowCount; handle++)
            {
                if (focused.Equals(view.GetRow(handle)))
                {
                    view.FocusedRowHandle = handle;
                    return;
                }
            }
        }
    }
}
