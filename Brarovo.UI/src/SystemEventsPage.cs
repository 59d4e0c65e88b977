/*
 * Loads the system events for the date range chosen in the period control and shows them as rows
 * in a grid. The load button calls LoadData, which sends the request through AsyncCallHelper,
 * stores the returned events and then calls FillRecordList to rebuild the grid rows from them.
 * Closing the severity combo runs FillRecordList again over the stored events without a new
 * request. SystemEventsPageTab creates the page for a tab host and passes the host's LoadData call
 * on to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;

namespace Brarovo.UI
{
    public class SystemEventsPage : DevExpress.XtraEditors.XtraUserControl
    {
        #region Data Model

        /// <summary>
        /// One grid row built from a SystemEvent; the grid columns bind to its DateTime, Type and
        /// Description properties by field name.
        /// </summary>
        private class Record
        {
            private Guid id;

            private DateTime dateTime;
            private string type;
            private string description;

            public Record(SystemEvent systemEvent)
            {
                id = systemEvent.Id;

                dateTime = systemEvent.DateTimeServer;
                // The event type is turned into its localized name here, once, so the Type column
                // and the search box work on that text and not on the enum value.
                type = systemEvent.EventType.GetLocalName();
                description = systemEvent.Description;
            }

            #region Id

            public Guid Id
            {
                get { return id; }
                set { id = value; }
            }

            #endregion

            #region DateTime

            public DateTime DateTime
            {
                get { return dateTime; }
                set { dateTime = value; }
            }

            #endregion

            #region Type

            public string Type
            {
                get { return type; }
                set { type = value; }
            }

            #endregion

            #region Description

            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Events from the last successful load. It is null until then, and a failed or cancelled
        /// load leaves it as it was, so FillRecordList can always run over it again.
        /// </summary>
        private List<SystemEvent> systemEventList;

        /// <summary>
        /// The list bound as the grid's DataSource; FillRecordList clears and refills this same
        /// instance.
        /// </summary>
        private List<Record> recordList = new List<Record>();

        private IContainer components;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid gridEvents;
        private DevExpress.XtraEditors.GroupControl groupFilters;
        private Brarovo.UI.Common.PeriodControl periodControl;
        private DevExpress.XtraGrid.Columns.GridColumn gcDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn gcSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn gcType;
        private DevExpress.XtraGrid.Columns.GridColumn gcDescription;
        private System.Windows.Forms.Label labelSeverity;
        private DevExpress.XtraEditors.SimpleButton buttonLoadData;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView gridEventsView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox_Severity;
        private System.Windows.Forms.ImageList imageListSeverity;
        private DevExpress.XtraEditors.ImageComboBoxEdit SeverityComboBox;
        private Brarovo.Framework.UI.Common.SearchTextEdit searchTextEdit;
        private DevExpress.XtraEditors.GroupControl groupUp;
        private System.Windows.Forms.Label lbSearch;

        public SystemEventsPage()
        {
            InitializeComponent();

            // Sets the Type and Description columns as the ones the search box looks through in
            // gridEvents.
            searchTextEdit.Add(gcType);
            searchTextEdit.Add(gcDescription);
            periodControl.DenyNullInput();

            // Clears the severity entries from both the filter combo and the grid column editor,
            // so neither offers any at start.
            SeverityComboBox.Properties.Items.Clear();
            repositoryItemImageComboBox_Severity.Items.Clear();

            SetDefaultFilters();
        }

        private void SetDefaultFilters()
        {
            periodControl.SetPeriod(DatePeriod.CurrentWeek);
            SeverityComboBox.EditValue = null;
        }

        /// <summary>
        /// The dates are read once, before the call. The method returns false when the call does
        /// not succeed, and then neither systemEventList nor the grid changes; the tab host gets
        /// this value through SystemEventsPageTab.LoadData.
        /// </summary>
        public bool LoadData()
        {
            var dateFrom = periodControl.DateFrom;
            var dateTo = periodControl.DateTo;

            // Environment.NewLine is passed as argument 0 to the wait and error message formats.
            var call = new AsyncCallHelper<List<SystemEvent>>
            {
                Message = String.Format(Properties.Resources.SystemEventsPageWaitForLoading, Environment.NewLine),
                ErrorMessage = String.Format(Properties.Resources.SystemEventsPageLoadingFailed, Environment.NewLine),
                CancelMessage = Properties.Resources.SystemEventsPageLoadingInterruptedByUser
            };
            if (
                !call.Call(
                    ServiceClientFactory.SystemService.GetSystemEvents(dateFrom, dateTo)))
            {
                return false;
            }
            systemEventList = call.Value;

            FillRecordList();
            return true;
        }

        private void FillRecordList()
        {
            // BeginUpdate stops the grid from redrawing while the list is cleared and refilled;
            // because EndUpdate sits in finally, it still runs if building a Record throws.
            gridEvents.BeginUpdate();
            try
            {
                if (recordList == null)
                {
                    recordList = new List<Record>();
                }
                recordList.Clear();

                if (systemEventList != null)
                {
                    foreach (var systemEvent in systemEventList)
                    {
                        if (InFilter(systemEvent))
                        {
                            recordList.Add(new Record(systemEvent));
                        }
                    }
                }

                // Clears any filter left on the view before the list is bound again, so newly
                // loaded rows are not hidden by an old condition.
                gridEventsView.ActiveFilter.Clear();
                gridEvents.DataSource = recordList;
            }
            finally
            {
                gridEvents.EndUpdate();
            }

            gridEvents.Refresh();
        }

        private bool InFilter(SystemEvent se)
        {
            return true;
        }

        private void buttonLoadData_Click(object sender, EventArgs e)
        {
            LoadData();
        }


        /// <summary>
        /// Rebuilds the rows from the events already loaded, without calling the service.
        /// </summary>
        private void SeverityComboBox_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            FillRecordList();
        }

        /// <summary>
        /// The components container owns imageListSeverity, so disposing it also frees that image
        /// list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(SystemEventsPage));
            var menuItemsFactory = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            gridEventsView = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            gcSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox_Severity = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            imageListSeverity = new System.Windows.Forms.ImageList(components);
            gcDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            gcType = new DevExpress.XtraGrid.Columns.GridColumn();
            gcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            gridEvents = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            groupFilters = new DevExpress.XtraEditors.GroupControl();
            SeverityComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            buttonLoadData = new DevExpress.XtraEditors.SimpleButton();
            labelSeverity = new System.Windows.Forms.Label();
            periodControl = new Brarovo.UI.Common.PeriodControl();
            searchTextEdit = new Brarovo.Framework.UI.Common.SearchTextEdit();
            groupUp = new DevExpress.XtraEditors.GroupControl();
            lbSearch = new System.Windows.Forms.Label();
            ((ISupportInitialize)gridEventsView).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBox_Severity).BeginInit();
            ((ISupportInitialize)gridEvents).BeginInit();
            ((ISupportInitialize)groupFilters).BeginInit();
            groupFilters.SuspendLayout();
            ((ISupportInitialize)SeverityComboBox.Properties).BeginInit();
            ((ISupportInitialize)searchTextEdit.Properties).BeginInit();
            ((ISupportInitialize)groupUp).BeginInit();
            groupUp.SuspendLayout();
            SuspendLayout();
            // 
            // gridEventsView
            // 
            gridEventsView.AllowCopy = false;
            gridEventsView.AllowCut = false;
            gridEventsView.AllowPaste = false;
            gridEventsView.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
            gridEventsView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridEventsView.Appearance.FocusedCell.Options.UseBackColor = true;
            gridEventsView.Appearance.FocusedCell.Options.UseForeColor = true;
            gridEventsView.Appearance.FocusedCell.Options.UseTextOptions = true;
            gridEventsView.Appearance.FocusedCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            gridEventsView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            gridEventsView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            gridEventsView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridEventsView.Appearance.FocusedRow.Options.UseForeColor = true;
            gridEventsView.Appearance.FocusedRow.Options.UseTextOptions = true;
            gridEventsView.Appearance.FocusedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            gridEventsView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            gridEventsView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            gridEventsView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridEventsView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridEventsView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            gridEventsView.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(245, 245, 245);
            gridEventsView.Appearance.HorzLine.Options.UseBackColor = true;
            gridEventsView.Appearance.HorzLine.Options.UseForeColor = true;
            gridEventsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            gridEventsView.Appearance.OddRow.Options.UseBackColor = true;
            gridEventsView.Appearance.Row.Options.UseTextOptions = true;
            gridEventsView.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            gridEventsView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            gridEventsView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            gridEventsView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridEventsView.Appearance.SelectedRow.Options.UseForeColor = true;
            gridEventsView.Appearance.SelectedRow.Options.UseTextOptions = true;
            gridEventsView.Appearance.SelectedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            gridEventsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                gcSeverity,
                gcDateTime,
                gcType,
                gcDescription});
            gridEventsView.GridControl = gridEvents;
            gridEventsView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            gridEventsView.Name = "gridEventsView";
            gridEventsView.OptionsBehavior.AutoPopulateColumns = false;
            gridEventsView.OptionsBehavior.Editable = false;
            gridEventsView.OptionsCustomization.AllowFilter = false;
            gridEventsView.OptionsCustomization.AllowGroup = false;
            gridEventsView.OptionsFilter.AllowColumnMRUFilterList = false;
            gridEventsView.OptionsFilter.AllowFilterEditor = false;
            gridEventsView.OptionsFilter.AllowMRUFilterList = false;
            gridEventsView.OptionsHint.ShowCellHints = false;
            gridEventsView.OptionsHint.ShowColumnHeaderHints = false;
            gridEventsView.OptionsMenu.EnableColumnMenu = false;
            gridEventsView.OptionsMenu.EnableFooterMenu = false;
            gridEventsView.OptionsMenu.EnableGroupPanelMenu = false;
            gridEventsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridEventsView.OptionsSelection.UseIndicatorForSelection = false;
            gridEventsView.OptionsView.ColumnAutoWidth = false;
            gridEventsView.OptionsView.EnableAppearanceOddRow = true;
            gridEventsView.OptionsView.ShowDetailButtons = false;
            gridEventsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridEventsView.OptionsView.ShowGroupPanel = false;
            gridEventsView.OptionsView.ShowIndicator = false;
            gridEventsView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            // 
            // gcSeverity
            // 
            resources.ApplyResources(gcSeverity, "gcSeverity");
            gcSeverity.ColumnEdit = repositoryItemImageComboBox_Severity;
            gcSeverity.FieldName = "Severity";
            gcSeverity.Name = "gcSeverity";
            // 
            // repositoryItemImageComboBox_Severity
            // 
            resources.ApplyResources(repositoryItemImageComboBox_Severity, "repositoryItemImageComboBox_Severity");
            repositoryItemImageComboBox_Severity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemImageComboBox_Severity.Buttons"))});
            repositoryItemImageComboBox_Severity.Name = "repositoryItemImageComboBox_Severity";
            repositoryItemImageComboBox_Severity.SmallImages = imageListSeverity;
            // 
            // imageListSeverity
            // 
            imageListSeverity.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListSeverity.ImageStream");
            imageListSeverity.TransparentColor = System.Drawing.Color.Transparent;
            imageListSeverity.Images.SetKeyName(0, "information.bmp");
            imageListSeverity.Images.SetKeyName(1, "warning.bmp");
            imageListSeverity.Images.SetKeyName(2, "error.bmp");
            // 
            // gcDateTime
            // 
            resources.ApplyResources(gcDateTime, "gcDateTime");
            gcDateTime.FieldName = "DateTime";
            gcDateTime.Name = "gcDateTime";
            // 
            // gcType
            // 
            resources.ApplyResources(gcType, "gcType");
            gcType.FieldName = "Type";
            gcType.Name = "gcType";
            // 
            // gcDescription
            // 
            resources.ApplyResources(gcDescription, "gcDescription");
            gcDescription.FieldName = "Description";
            gcDescription.Name = "gcDescription";
            // 
            // gridEvents
            // 
            resources.ApplyResources(gridEvents, "gridEvents");
            gridEvents.ColumnsRemovingAvailable = false;
            gridEvents.EmbeddedNavigator.Name = "";
            gridEvents.MainView = gridEventsView;
            gridEvents.MenuItemsFactory = menuItemsFactory;
            gridEvents.Name = "gridEvents";
            gridEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemImageComboBox_Severity});
            gridEvents.RestoreLayout = true;
            gridEvents.ShowAddMenuItem = false;
            gridEvents.ShowClipboardMenu = false;
            gridEvents.ShowContextMenu = false;
            gridEvents.ShowDeleteMenuItem = false;
            gridEvents.ShowEditMenuItem = false;
            gridEvents.UseMultyColumnSortHelper = false;
            gridEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridEventsView});
            // 
            // groupFilters
            // 
            resources.ApplyResources(groupFilters, "groupFilters");
            groupFilters.Controls.Add(SeverityComboBox);
            groupFilters.Controls.Add(buttonLoadData);
            groupFilters.Controls.Add(labelSeverity);
            groupFilters.Controls.Add(periodControl);
            groupFilters.Name = "groupFilters";
            // 
            // SeverityComboBox
            // 
            resources.ApplyResources(SeverityComboBox, "SeverityComboBox");
            SeverityComboBox.Name = "SeverityComboBox";
            SeverityComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("SeverityComboBox.Properties.Buttons"))});
            SeverityComboBox.Properties.LargeImages = imageListSeverity;
            SeverityComboBox.Properties.SmallImages = imageListSeverity;
            SeverityComboBox.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(SeverityComboBox_Closed);
            // 
            // buttonLoadData
            // 
            buttonLoadData.Image = Properties.Resources.Right;
            buttonLoadData.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopRight;
            resources.ApplyResources(buttonLoadData, "buttonLoadData");
            buttonLoadData.Name = "buttonLoadData";
            buttonLoadData.Click += new EventHandler(buttonLoadData_Click);
            // 
            // labelSeverity
            // 
            resources.ApplyResources(labelSeverity, "labelSeverity");
            labelSeverity.Name = "labelSeverity";
            // 
            // periodControl
            // 
            periodControl.Appearance.BackColor = System.Drawing.Color.White;
            periodControl.Appearance.Options.UseBackColor = true;
            periodControl.CurrentPeriodOnly = false;
            periodControl.DateFrom = new DateTime(0L);
            periodControl.DateTo = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            resources.ApplyResources(periodControl, "periodControl");
            periodControl.Name = "periodControl";
            periodControl.ShowCurrentPeriod = false;
            periodControl.ShowTime = true;
            periodControl.VerticalLayout = true;
            // 
            // searchTextEdit
            // 
            searchTextEdit.AllowNegativNumber = true;
            searchTextEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            searchTextEdit.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            resources.ApplyResources(searchTextEdit, "searchTextEdit");
            searchTextEdit.Grid = gridEvents;
            searchTextEdit.MaxDecimalValue = new decimal(new int[] {
                100000000,
                0,
                0,
                0});
            searchTextEdit.MinDecimalValue = new decimal(new int[] {
                100000000,
                0,
                0,
                -2147483648});
            searchTextEdit.Name = "searchTextEdit";
            searchTextEdit.Properties.AllowNegativNumber = true;
            searchTextEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            searchTextEdit.Properties.Appearance.Options.UseBackColor = true;
            searchTextEdit.Properties.ClearValueOnProprtiesChange = false;
            searchTextEdit.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            searchTextEdit.Properties.ErrorCaption = resources.GetString("searchTextEdit.Properties.ErrorCaption");
            searchTextEdit.Properties.ErrorMessage = resources.GetString("searchTextEdit.Properties.ErrorMessage");
            searchTextEdit.Properties.MaxDecimalValue = new decimal(new int[] {
                100000000,
                0,
                0,
                0});
            searchTextEdit.Properties.MaxLength = 100;
            searchTextEdit.Properties.MinDecimalValue = new decimal(new int[] {
                100000000,
                0,
                0,
                -2147483648});
            searchTextEdit.Properties.SelectAllOnEnter = true;
            searchTextEdit.SelectAllOnEnter = true;
            // 
            // groupUp
            // 
            resources.ApplyResources(groupUp, "groupUp");
            groupUp.Controls.Add(searchTextEdit);
            groupUp.Controls.Add(lbSearch);
            groupUp.Name = "groupUp";
            groupUp.ShowCaption = false;
            // 
            // lbSearch
            // 
            resources.ApplyResources(lbSearch, "lbSearch");
            lbSearch.Name = "lbSearch";
            // 
            // SystemEventsPage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupUp);
            Controls.Add(groupFilters);
            Controls.Add(gridEvents);
            Name = "SystemEventsPage";
            ((ISupportInitialize)gridEventsView).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBox_Severity).EndInit();
            ((ISupportInitialize)gridEvents).EndInit();
            ((ISupportInitialize)groupFilters).EndInit();
            groupFilters.ResumeLayout(false);
            groupFilters.PerformLayout();
            ((ISupportInitialize)SeverityComboBox.Properties).EndInit();
            ((ISupportInitialize)searchTextEdit.Properties).EndInit();
            ((ISupportInitialize)groupUp).EndInit();
            groupUp.ResumeLayout(false);
            groupUp.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Tab host entry for the events page: it creates the control, gives its name and id, and
    /// starts its loading.
    /// </summary>
    public class SystemEventsPageTab : BaseTabPage
    {
        public static String Id = "SystemEventsPage";

        public SystemEventsPageTab(String baseTabName)
            : base(baseTabName)
        {
        }

        public override System.Windows.Forms.UserControl CreateControl()
        {
            return new SystemEventsPage();
        }

        public override String GetTabPageName()
        {
            return tabBaseName;
        }

        public override String GetTabPageId()
        {
            return SystemEventsPageTab.Id;
        }

        public override Boolean LoadData(System.Windows.Forms.UserControl control)
        {
            // The cast throws InvalidCastException unless the control was made by CreateControl;
            // the page's true or false result is passed back as is.
            return ((SystemEventsPage)control).LoadData();
        }
    }
}
