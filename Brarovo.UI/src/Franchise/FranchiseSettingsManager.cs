/*
 * Shows connection groups in a grid on one tab and ping messages in a tree list on a second tab.
 * LoadData loads every connection group from the entity manager into the grid, keeps the selection
 * across the reload and updates the delete/restore button, which also follows focus changes in the
 * grid. Confirming the create or edit dialog, deleting or restoring, and pinging each send a
 * service call through an async helper, and every action except ping reloads the grid afterwards.
 * Ping messages load for the period chosen in the period control, first when their tab is opened
 * and later on demand. On the first LoadData the whole control is disabled with an error if
 * replication is configured or franchising is off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Brarovo.UI.Common.ControlExtentions;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.Common.Franchise;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Properties;

namespace Brarovo.UI.Franchise
{
    public class FranchiseSettingsManager : XtraUserControl
    {
        private IContainer components;
        /// <summary>
        /// Cleared by the first LoadData, so the replication and franchise-enabled checks and their
        /// error messages run once for each instance of the control.
        /// </summary>
        private bool firstLoad = true;

        private Common.Controls.BrarovoGrid.BrarovoGrid gridFranchises;
        private GridView gvFranchises;
        private SimpleButton btnCreate;
        private SimpleButton btnDeleteOrRestore;
        private ActiveButton btnRefresh;
        private GridColumn colName;
        private GridColumn colDepartments;
        private GridColumn colOuter;
        private XtraTabControl xtraTabControl;
        private XtraTabPage xtraTabPageConnectionGroups;
        private XtraTabPage xtraTabPagePingMessages;
        private DevExpress.XtraTreeList.TreeList treeListPingMessages;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDate;
        private SimpleButton btnOperations;
        private DevExpress.XtraBars.PopupMenu popupMenuOperations;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPingFranchise;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private Common.PeriodControl periodControlPingMessages;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSourceConnectionGroup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTargetConnectionGroup;
        private SimpleButton btnRefreshPingMessages;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditPingMessageDate;
        /// <summary>
        /// Stays true until a ping message load succeeds. The tab-change handler checks it, so a
        /// failed first load is tried again the next time the ping tab is opened.
        /// </summary>
        private bool pingMessagesFirstLoad = true;
        private LabelControl lblPingMessagesLegend;

        public FranchiseSettingsManager()
        {
            InitializeComponent();
            btnOperations.Image = Common.Properties.Resources.Down;
            // Runs after InitializeComponent, so the current week is the period the ping tab first
            // loads.
            periodControlPingMessages.SetPeriod(DatePeriod.CurrentWeek);
        }

        public void LoadData()
        {
            // The selection saver spans the data source swap, and whatever it records of the
            // grid's selection is put back when the using block disposes it.
            using (new GridSelectionSaver<ConnectionGroup>(gvFranchises))
            {
                gridFranchises.DataSource = EntityManager.INSTANCE.GetAll<ConnectionGroup>();
            }

            // Runs after rebinding, because the focused row may now be a different object or none
            // at all.
            UpdateDeleteOrRestoreButton();

            if (firstLoad)
            {
                firstLoad = false;
                // The two checks are independent: either one disables the control, and when both
                // fail the user sees two error messages in turn.
                if (CompanySetup.IsReplicationConfigured) {
                    Enabled = false;
                    GuiUtil.ShowErrorMessage(this,
                        string.Format(Resources.FranchiseSettingsManagerDisabledInReplicatingRms,
                            "braratroFranchise", "braratroOffice", "braratroChain"));
                }
                if (!FranchiseSettings.IsFranchiseEnabled(false, this))
                {
                    Enabled = false;
                    GuiUtil.ShowErrorMessage(this, string.Format(Resources.FranchiseSettingsManagerSetEnableReplicationInBrarovoProperties, "braratroFranchise"));
                }
            }
        }

        /// <summary>
        /// The label reads Restore only for a focused deleted group and Delete otherwise, including
        /// when nothing is focused. The button is disabled when nothing is focused or the focused
        /// group is Outer.
        /// </summary>
        private void UpdateDeleteOrRestoreButton()
        {
            var franchise = gvFranchises.GetFocusedRow<ConnectionGroup>();
            var buttonText = Common.Properties.Resources.Delete;
            if (franchise != null && franchise.Deleted)
            {
                buttonText = Common.Properties.Resources.Restore;
            }
            btnDeleteOrRestore.Text = buttonText;
            btnDeleteOrRestore.Enabled = franchise != null && !franchise.Outer;
        }

        /// <summary>
        /// With null the dialog opens empty to create a group; otherwise it is prefilled first.
        /// Only an OK result sends the dialog's group to the service as create-or-update, after
        /// which the grid reloads.
        /// </summary>
        private void OpenConnectionGroup(ConnectionGroup connectionGroup = null)
        {
            using (var connectionGroupDialog = new FranchiseConnectionGroupDialog())
            {
                if (connectionGroup != null)
                {
                    connectionGroupDialog.SetData(connectionGroup);
                }

                if (connectionGroupDialog.ShowDialog() == DialogResult.OK)
                {
                    var serviceCall = ServiceClientFactory.FranchiseService.CreateOrUpdateConnectionGroup(new ByValue<ConnectionGroup>(connectionGroupDialog.GetFranchise()));
                    new AsyncCallHelper<ConnectionGroup>(this).Call(serviceCall);

                    LoadData();
                }
            }
        }

        private void LoadPingMessages()
        {
            var serviceCall = ServiceClientFactory.FranchiseService.GetPingMessages(periodControlPingMessages.DateFrom, periodControlPingMessages.DateTo);
            var async = new AsyncCallHelper<List<PingMessageRecord>>(this);
            // On failure the tree keeps its previous rows and pingMessagesFirstLoad stays true.
            if (!async.Call(serviceCall))
                return;
            pingMessagesFirstLoad = false;
            treeListPingMessages.DataSource = async.Value;
        }

        #region Grid

        /// <summary>
        /// colDepartments is unbound, so its text is produced here on each get request by joining
        /// the group's departments with ", ". A null department list leaves the cell empty.
        /// </summary>
        private void gvFranchises_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
                return;
            var franchise = (ConnectionGroup)e.Row;
            if (e.Column == colDepartments && franchise.Departments != null)
            {
                e.Value = franchise.Departments.AsString(", ");
            }
        }

        #endregion

        #region События контролов

        private void btnCreate_Click(object sender, EventArgs e)
        {
            OpenConnectionGroup();
        }

        private void gridFranchises_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a header or an empty area yields no ConnectionGroup, so no dialog
            // opens.
            var hitInfo = gvFranchises.CalcHitInfo(e.Location);
            var connectionGroup = gvFranchises.GetRow<ConnectionGroup>(hitInfo.RowHandle);
            if (connectionGroup == null)
                return;

            OpenConnectionGroup(connectionGroup);
        }

        private void btnDeleteOrRestore_Click(object sender, EventArgs e)
        {
            var franchise = gvFranchises.GetFocusedRow<ConnectionGroup>();

            if (franchise == null)
                return;

            // The second argument is the requested deleted state: a live group gets true and is
            // deleted, a deleted group gets false and is restored.
            var serviceCall = ServiceClientFactory.FranchiseService.DeleteOrRestoreConnectionGroup(franchise.Id, !franchise.Deleted);
            var async = new AsyncCallHelper(this);
            async.Call(serviceCall);
            LoadData();
        }

        /// <summary>
        /// Every cell of a deleted group's row is drawn struck through, which matches the Restore
        /// label the button shows for it.
        /// </summary>
        private void gvFranchises_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var franchise = gvFranchises.GetRow<ConnectionGroup>(e.RowHandle);
            e.Appearance.StrikeOutIf(franchise != null && franchise.Deleted);
        }

        private void gvFranchises_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateDeleteOrRestoreButton();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Handles the operations button; the popup menu opens under whichever SimpleButton raised
        /// the click.
        /// </summary>
        private void btnActions_Click(object sender, EventArgs e)
        {
            var btn = sender as SimpleButton;
            if (btn != null)
            {
                popupMenuOperations.PopupUnder(btn.Parent, btn);
            }
        }

        private void btnRefreshPingMessages_Click(object sender, EventArgs e)
        {
            LoadPingMessages();
        }

        private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Only the first switch to the ping tab triggers a load; after a successful load, the
            // refresh button is the way to reload.
            if(pingMessagesFirstLoad && e.Page == xtraTabPagePingMessages)
                LoadPingMessages();
        }

        private void barButtonItemPingFranchise_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only non-deleted groups that are not Outer count. If exactly one exists it is pinged
            // whatever the grid focus is; otherwise the focused row is used, and with none focused
            // an error is shown.
            var allFranchises = EntityManager.INSTANCE.GetAllNotDeleted<ConnectionGroup>(cg => !cg.Outer).ToArray();
            //пытаемся дернуть единственный франчай
            var franchise = allFranchises.Length == 1 ? allFranchises[0] : gvFranchises.GetFocusedRow<ConnectionGroup>();
            if (franchise == null)
            {
                GuiUtil.ShowErrorMessage(this, Resources.FranchiseSettingsManagerChooseConnectionGroup);
                return;
            }
            var serviceCall = ServiceClientFactory.FranchiseService.Ping(franchise.Id);
            var async = new AsyncCallHelper(this);
            if (!async.Call(serviceCall))
                return;
            GuiUtil.ShowInfoMessage(this, Resources.FranchiseSettingsManagerMessageSent);
        }

        #endregion

        /// <summary>
        /// Evaluated each time the menu opens, since focus can change between openings; the ping
        /// item is enabled only for a focused group that is not Outer.
        /// </summary>
        private void popupMenuOperations_BeforePopup(object sender, CancelEventArgs e)
        {
            var franchise = gvFranchises.GetFocusedRow<ConnectionGroup>();
            barButtonItemPingFranchise.Enabled = franchise != null && !franchise.Outer;
        }

        /// <summary>
        /// The components container owns the popup menu and bar manager created in
        /// InitializeComponent, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, tabs, ping tree list and operations menu, applies localized resources
        /// and wires the handlers above. The tree list nests ping messages through the Id and
        /// ParentId fields, and colDepartments gets its values from the unbound-data handler. Each
        /// BeginInit and SuspendLayout at the start is paired with an EndInit or ResumeLayout at
        /// the end, so the controls are configured without running layout part-way.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FranchiseSettingsManager));
            var defaultMenuItemsFactory = new DefaultMenuItemsFactory();
            gridFranchises = new Common.Controls.BrarovoGrid.BrarovoGrid();
            gvFranchises = new GridView();
            colName = new GridColumn();
            colDepartments = new GridColumn();
            colOuter = new GridColumn();
            btnCreate = new SimpleButton();
            btnDeleteOrRestore = new SimpleButton();
            btnRefresh = new ActiveButton();
            xtraTabControl = new XtraTabControl();
            xtraTabPageConnectionGroups = new XtraTabPage();
            btnOperations = new SimpleButton();
            xtraTabPagePingMessages = new XtraTabPage();
            lblPingMessagesLegend = new LabelControl();
            btnRefreshPingMessages = new SimpleButton();
            periodControlPingMessages = new Common.PeriodControl();
            treeListPingMessages = new DevExpress.XtraTreeList.TreeList();
            colDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            repositoryItemDateEditPingMessageDate = new RepositoryItemDateEdit();
            colSourceConnectionGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colTargetConnectionGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            components = new System.ComponentModel.Container();
            popupMenuOperations = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItemPingFranchise = new DevExpress.XtraBars.BarButtonItem();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((ISupportInitialize)gridFranchises).BeginInit();
            ((ISupportInitialize)gvFranchises).BeginInit();
            ((ISupportInitialize)xtraTabControl).BeginInit();
            xtraTabControl.SuspendLayout();
            xtraTabPageConnectionGroups.SuspendLayout();
            xtraTabPagePingMessages.SuspendLayout();
            ((ISupportInitialize)treeListPingMessages).BeginInit();
            ((ISupportInitialize)repositoryItemDateEditPingMessageDate).BeginInit();
            ((ISupportInitialize)repositoryItemDateEditPingMessageDate.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)popupMenuOperations).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // 
            // gridFranchises
            // 
            resources.ApplyResources(gridFranchises, "gridFranchises");
            gridFranchises.ColumnsRemovingAvailable = true;
            gridFranchises.Cursor = Cursors.Default;
            gridFranchises.MainView = gvFranchises;
            gridFranchises.MenuItemsFactory = defaultMenuItemsFactory;
            gridFranchises.Name = "gridFranchises";
            gridFranchises.RestoreLayout = true;
            gridFranchises.ShowAddMenuItem = false;
            gridFranchises.ShowClipboardMenu = false;
            gridFranchises.ShowContextMenu = false;
            gridFranchises.ShowDeleteMenuItem = false;
            gridFranchises.ShowEditMenuItem = false;
            gridFranchises.UseMultyColumnSortHelper = false;
            gridFranchises.ViewCollection.AddRange(new BaseView[] { gvFranchises });
            gridFranchises.MouseDoubleClick += gridFranchises_MouseDoubleClick;
            // 
            // gvFranchises
            // 
            gvFranchises.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvFranchises.Appearance.FocusedCell.BackColor");
            gvFranchises.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvFranchises.Appearance.FocusedCell.ForeColor");
            gvFranchises.Appearance.FocusedCell.Options.UseBackColor = true;
            gvFranchises.Appearance.FocusedCell.Options.UseForeColor = true;
            gvFranchises.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvFranchises.Appearance.FocusedRow.BackColor");
            gvFranchises.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvFranchises.Appearance.FocusedRow.ForeColor");
            gvFranchises.Appearance.FocusedRow.Options.UseBackColor = true;
            gvFranchises.Appearance.FocusedRow.Options.UseForeColor = true;
            gvFranchises.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvFranchises.Appearance.HideSelectionRow.BackColor");
            gvFranchises.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvFranchises.Appearance.HideSelectionRow.ForeColor");
            gvFranchises.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvFranchises.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvFranchises.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvFranchises.Appearance.HorzLine.BackColor");
            gvFranchises.Appearance.HorzLine.ForeColor = (Color)resources.GetObject("gvFranchises.Appearance.HorzLine.ForeColor");
            gvFranchises.Appearance.HorzLine.Options.UseBackColor = true;
            gvFranchises.Appearance.HorzLine.Options.UseForeColor = true;
            gvFranchises.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvFranchises.Appearance.OddRow.BackColor");
            gvFranchises.Appearance.OddRow.Options.UseBackColor = true;
            gvFranchises.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvFranchises.Appearance.SelectedRow.BackColor");
            gvFranchises.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvFranchises.Appearance.SelectedRow.ForeColor");
            gvFranchises.Appearance.SelectedRow.Options.UseBackColor = true;
            gvFranchises.Appearance.SelectedRow.Options.UseForeColor = true;
            gvFranchises.Columns.AddRange(new GridColumn[] { colName, colDepartments, colOuter });
            gvFranchises.GridControl = gridFranchises;
            gvFranchises.Name = "gvFranchises";
            gvFranchises.OptionsBehavior.Editable = false;
            gvFranchises.OptionsMenu.EnableColumnMenu = false;
            gvFranchises.OptionsMenu.EnableFooterMenu = false;
            gvFranchises.OptionsMenu.EnableGroupPanelMenu = false;
            gvFranchises.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvFranchises.OptionsView.EnableAppearanceOddRow = true;
            gvFranchises.OptionsView.ShowGroupPanel = false;
            gvFranchises.CustomDrawCell += gvFranchises_CustomDrawCell;
            gvFranchises.FocusedRowChanged += gvFranchises_FocusedRowChanged;
            gvFranchises.CustomUnboundColumnData += gvFranchises_CustomUnboundColumnData;
            // 
            // colName
            // 
            resources.ApplyResources(colName, "colName");
            colName.FieldName = "Name";
            colName.MinWidth = 100;
            colName.Name = "colName";
            // 
            // colDepartments
            // 
            resources.ApplyResources(colDepartments, "colDepartments");
            colDepartments.FieldName = "departments";
            colDepartments.MinWidth = 100;
            colDepartments.Name = "colDepartments";
            colDepartments.UnboundType = UnboundColumnType.String;
            // 
            // colOuter
            // 
            resources.ApplyResources(colOuter, "colOuter");
            colOuter.FieldName = "Outer";
            colOuter.MaxWidth = 120;
            colOuter.MinWidth = 80;
            colOuter.Name = "colOuter";
            // 
            // btnCreate
            // 
            resources.ApplyResources(btnCreate, "btnCreate");
            btnCreate.Name = "btnCreate";
            btnCreate.Click += btnCreate_Click;
            // 
            // btnDeleteOrRestore
            // 
            resources.ApplyResources(btnDeleteOrRestore, "btnDeleteOrRestore");
            btnDeleteOrRestore.Name = "btnDeleteOrRestore";
            btnDeleteOrRestore.Click += btnDeleteOrRestore_Click;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.SubscribedControls = null;
            btnRefresh.Type = ActiveButtonType.Refresh;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // xtraTabControl
            // 
            resources.ApplyResources(xtraTabControl, "xtraTabControl");
            xtraTabControl.Name = "xtraTabControl";
            xtraTabControl.SelectedTabPage = xtraTabPageConnectionGroups;
            xtraTabControl.TabPages.AddRange(new XtraTabPage[] { xtraTabPageConnectionGroups, xtraTabPagePingMessages });
            xtraTabControl.SelectedPageChanged += xtraTabControl_SelectedPageChanged;
            // 
            // xtraTabPageConnectionGroups
            // 
            xtraTabPageConnectionGroups.Controls.Add(btnOperations);
            xtraTabPageConnectionGroups.Controls.Add(btnCreate);
            xtraTabPageConnectionGroups.Controls.Add(gridFranchises);
            xtraTabPageConnectionGroups.Controls.Add(btnRefresh);
            xtraTabPageConnectionGroups.Controls.Add(btnDeleteOrRestore);
            xtraTabPageConnectionGroups.Name = "xtraTabPageConnectionGroups";
            resources.ApplyResources(xtraTabPageConnectionGroups, "xtraTabPageConnectionGroups");
            // 
            // btnOperations
            // 
            btnOperations.ImageLocation = ImageLocation.MiddleRight;
            resources.ApplyResources(btnOperations, "btnOperations");
            btnOperations.Name = "btnOperations";
            btnOperations.Click += btnActions_Click;
            // 
            // xtraTabPagePingMessages
            // 
            xtraTabPagePingMessages.Controls.Add(lblPingMessagesLegend);
            xtraTabPagePingMessages.Controls.Add(btnRefreshPingMessages);
            xtraTabPagePingMessages.Controls.Add(periodControlPingMessages);
            xtraTabPagePingMessages.Controls.Add(treeListPingMessages);
            xtraTabPagePingMessages.Name = "xtraTabPagePingMessages";
            resources.ApplyResources(xtraTabPagePingMessages, "xtraTabPagePingMessages");
            // 
            // lblPingMessagesLegend
            // 
            resources.ApplyResources(lblPingMessagesLegend, "lblPingMessagesLegend");
            lblPingMessagesLegend.Name = "lblPingMessagesLegend";
            // 
            // btnRefreshPingMessages
            // 
            resources.ApplyResources(btnRefreshPingMessages, "btnRefreshPingMessages");
            btnRefreshPingMessages.Name = "btnRefreshPingMessages";
            btnRefreshPingMessages.Click += btnRefreshPingMessages_Click;
            // 
            // periodControlPingMessages
            // 
            resources.ApplyResources(periodControlPingMessages, "periodControlPingMessages");
            periodControlPingMessages.CurrentPeriodOnly = false;
            periodControlPingMessages.CustomPeriodsVisible = false;
            periodControlPingMessages.DateFrom = new DateTime(2014, 3, 31, 0, 0, 0, 0);
            periodControlPingMessages.DateFromEnabled = true;
            periodControlPingMessages.DateFromMaxValue = new DateTime(2300, 1, 1, 0, 0, 0, 0);
            periodControlPingMessages.DateFromMinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            periodControlPingMessages.DateTo = new DateTime(2014, 3, 31, 0, 0, 0, 0);
            periodControlPingMessages.DateToEnabled = true;
            periodControlPingMessages.DateToMaxValue = new DateTime(2300, 1, 1, 0, 0, 0, 0);
            periodControlPingMessages.DateToMinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            periodControlPingMessages.Name = "periodControlPingMessages";
            periodControlPingMessages.PeriodLabelVisible = false;
            periodControlPingMessages.ShowCurrentPeriod = false;
            periodControlPingMessages.ShowTime = false;
            periodControlPingMessages.VerticalLayout = false;
            // 
            // treeListPingMessages
            // 
            resources.ApplyResources(treeListPingMessages, "treeListPingMessages");
            treeListPingMessages.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colDate, colSourceConnectionGroup, colTargetConnectionGroup, colText });
            treeListPingMessages.KeyFieldName = "Id";
            treeListPingMessages.Name = "treeListPingMessages";
            treeListPingMessages.OptionsBehavior.Editable = false;
            treeListPingMessages.OptionsBehavior.ReadOnly = true;
            treeListPingMessages.ParentFieldName = "ParentId";
            treeListPingMessages.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemDateEditPingMessageDate });
            // 
            // colDate
            // 
            resources.ApplyResources(colDate, "colDate");
            colDate.ColumnEdit = repositoryItemDateEditPingMessageDate;
            colDate.FieldName = "Date";
            colDate.Format.FormatString = "dd.MM.yyyy HH:mm:ss";
            colDate.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            colDate.Name = "colDate";
            // 
            // repositoryItemDateEditPingMessageDate
            // 
            repositoryItemDateEditPingMessageDate.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(repositoryItemDateEditPingMessageDate, "repositoryItemDateEditPingMessageDate");
            repositoryItemDateEditPingMessageDate.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemDateEditPingMessageDate.CalendarTimeProperties.Buttons"))
            });
            repositoryItemDateEditPingMessageDate.Name = "repositoryItemDateEditPingMessageDate";
            repositoryItemDateEditPingMessageDate.ReadOnly = true;
            // 
            // colSourceConnectionGroup
            // 
            resources.ApplyResources(colSourceConnectionGroup, "colSourceConnectionGroup");
            colSourceConnectionGroup.FieldName = "SourceName";
            colSourceConnectionGroup.Name = "colSourceConnectionGroup";
            // 
            // colTargetConnectionGroup
            // 
            resources.ApplyResources(colTargetConnectionGroup, "colTargetConnectionGroup");
            colTargetConnectionGroup.FieldName = "TargetName";
            colTargetConnectionGroup.Name = "colTargetConnectionGroup";
            // 
            // colText
            // 
            resources.ApplyResources(colText, "colText");
            colText.FieldName = "Text";
            colText.Name = "colText";
            // 
            // popupMenuOperations
            // 
            popupMenuOperations.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barButtonItemPingFranchise)
            });
            popupMenuOperations.Manager = barManager;
            popupMenuOperations.Name = "popupMenuOperations";
            popupMenuOperations.BeforePopup += popupMenuOperations_BeforePopup;
            // 
            // barButtonItemPingFranchise
            // 
            resources.ApplyResources(barButtonItemPingFranchise, "barButtonItemPingFranchise");
            barButtonItemPingFranchise.Id = 0;
            barButtonItemPingFranchise.Name = "barButtonItemPingFranchise";
            barButtonItemPingFranchise.ItemClick += barButtonItemPingFranchise_ItemClick;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItemPingFranchise });
            barManager.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // FranchiseSettingsManager
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(xtraTabControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FranchiseSettingsManager";
            ((ISupportInitialize)gridFranchises).EndInit();
            ((ISupportInitialize)gvFranchises).EndInit();
            ((ISupportInitialize)xtraTabControl).EndInit();
            xtraTabControl.ResumeLayout(false);
            xtraTabPageConnectionGroups.ResumeLayout(false);
            xtraTabPagePingMessages.ResumeLayout(false);
            xtraTabPagePingMessages.PerformLayout();
            ((ISupportInitialize)treeListPingMessages).EndInit();
            ((ISupportInitialize)repositoryItemDateEditPingMessageDate.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)repositoryItemDateEditPingMessageDate).EndInit();
            ((ISupportInitialize)popupMenuOperations).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
        }
    }
}
