namespace Brarovo.UI.DiscountCards {
    partial class DiscountCardList {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountCardList));
			Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
			this.gridControlDiscount = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
			this.gridView = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
			this.colcardNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.inPlaceButonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colownerName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colcardType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.inPlaceComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.colCardDeleted = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
			this.sbGroup = new DevExpress.XtraEditors.SimpleButton();
			this.sbDelete = new DevExpress.XtraEditors.SimpleButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonActions = new DevExpress.XtraEditors.SimpleButton();
			this.sbRestore = new DevExpress.XtraEditors.SimpleButton();
			this.checkShowDeleted = new DevExpress.XtraEditors.CheckEdit();
			this.labelSearch = new System.Windows.Forms.Label();
			this.sbClear = new DevExpress.XtraEditors.SimpleButton();
			this.searchTextEdit = new Brarovo.Framework.UI.Common.SearchTextEdit();
			this.simpleButtonPrint = new DevExpress.XtraEditors.SimpleButton();
			this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonExportDiscountCardToCustomer = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridControlDiscount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inPlaceButonEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inPlaceComboBoxEdit)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkShowDeleted.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControlDiscount
			// 
			resources.ApplyResources(this.gridControlDiscount, "gridControlDiscount");
			this.gridControlDiscount.ColumnsRemovingAvailable = true;
			this.gridControlDiscount.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControlDiscount.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.gridControlDiscount.MainView = this.gridView;
			this.gridControlDiscount.MenuItemsFactory = defaultMenuItemsFactory;
			this.gridControlDiscount.Name = "gridControlDiscount";
			this.gridControlDiscount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.inPlaceComboBoxEdit,
            this.inPlaceButonEdit});
			this.gridControlDiscount.RestoreLayout = true;
			this.gridControlDiscount.SaveLayout = false;
			this.gridControlDiscount.ShowAddMenuItem = false;
			this.gridControlDiscount.ShowClipboardMenu = false;
			this.gridControlDiscount.ShowContextMenu = false;
			this.gridControlDiscount.ShowDeleteMenuItem = false;
			this.gridControlDiscount.ShowEditMenuItem = false;
			this.gridControlDiscount.UseMultyColumnSortHelper = false;
			this.gridControlDiscount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			this.gridControlDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlDiscount_KeyDown);
			// 
			// gridView
			// 
			this.gridView.AllowCopy = false;
			this.gridView.AllowCut = false;
			this.gridView.AllowPaste = false;
			this.gridView.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedCell.BackColor")));
			this.gridView.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedCell.ForeColor")));
			this.gridView.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
			this.gridView.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.ForeColor")));
			this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
			this.gridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.ForeColor")));
			this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HorzLine.BackColor")));
			this.gridView.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HorzLine.ForeColor")));
			this.gridView.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridView.Appearance.HorzLine.Options.UseForeColor = true;
			this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
			this.gridView.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
			this.gridView.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.ForeColor")));
			this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colcardNum,
            this.colownerName,
            this.colcardType,
            this.colCardDeleted});
			this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView.GridControl = this.gridControlDiscount;
			this.gridView.Name = "gridView";
			resources.ApplyResources(this.gridView, "gridView");
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsLayout.Columns.AddNewColumns = false;
			this.gridView.OptionsLayout.Columns.RemoveOldColumns = false;
			this.gridView.OptionsMenu.EnableColumnMenu = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView.OptionsNavigation.AutoMoveRowFocus = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.EnableAppearanceOddRow = true;
			this.gridView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
			this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView.OptionsView.ShowGroupedColumns = true;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colownerName, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
			this.gridView.FocusedDataRecordChanged += new System.EventHandler<Brarovo.UI.Common.Controls.BrarovoGrid.FocusedDataRecordChangedEventArgs>(this.gridView_FocusedDataRecordChanged);
			this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
			// 
			// colcardNum
			// 
			resources.ApplyResources(this.colcardNum, "colcardNum");
			this.colcardNum.ColumnEdit = this.inPlaceButonEdit;
			this.colcardNum.FieldName = "Number";
			this.colcardNum.Name = "colcardNum";
			this.colcardNum.OptionsColumn.AllowMove = false;
			this.colcardNum.OptionsFilter.AllowFilter = false;
			// 
			// inPlaceButonEdit
			// 
			resources.ApplyResources(this.inPlaceButonEdit, "inPlaceButonEdit");
			this.inPlaceButonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.inPlaceButonEdit.MaxLength = 20;
			this.inPlaceButonEdit.Name = "inPlaceButonEdit";
			this.inPlaceButonEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CardNumberEdit_OnKeyPress);
			// 
			// colownerName
			// 
			resources.ApplyResources(this.colownerName, "colownerName");
			this.colownerName.FieldName = "OwnerName";
			this.colownerName.Name = "colownerName";
			this.colownerName.OptionsColumn.AllowMove = false;
			this.colownerName.OptionsFilter.AllowFilter = false;
			// 
			// colcardType
			// 
			resources.ApplyResources(this.colcardType, "colcardType");
			this.colcardType.ColumnEdit = this.inPlaceComboBoxEdit;
			this.colcardType.FieldName = "CardType";
			this.colcardType.Name = "colcardType";
			this.colcardType.OptionsColumn.AllowMove = false;
			this.colcardType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colcardType.OptionsFilter.AllowFilter = false;
			this.colcardType.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// inPlaceComboBoxEdit
			// 
			this.inPlaceComboBoxEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(this.inPlaceComboBoxEdit, "inPlaceComboBoxEdit");
			this.inPlaceComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("inPlaceComboBoxEdit.Buttons"))))});
			this.inPlaceComboBoxEdit.Name = "inPlaceComboBoxEdit";
			this.inPlaceComboBoxEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.inPlaceComboBoxEdit.ValidateOnEnterKey = true;
			// 
			// colCardDeleted
			// 
			this.colCardDeleted.BoundedDataId = null;
			resources.ApplyResources(this.colCardDeleted, "colCardDeleted");
			this.colCardDeleted.FieldName = "Deleted";
			this.colCardDeleted.MinWidth = 10;
			this.colCardDeleted.Name = "colCardDeleted";
			this.colCardDeleted.OptionsColumn.ReadOnly = true;
			this.colCardDeleted.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// sbGroup
			// 
			resources.ApplyResources(this.sbGroup, "sbGroup");
			this.sbGroup.Name = "sbGroup";
			this.sbGroup.Click += new System.EventHandler(this.sbGroup_Click);
			// 
			// sbDelete
			// 
			resources.ApplyResources(this.sbDelete, "sbDelete");
			this.sbDelete.Name = "sbDelete";
			this.sbDelete.Click += new System.EventHandler(this.sbDelete_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonActions);
			this.panel1.Controls.Add(this.sbRestore);
			this.panel1.Controls.Add(this.checkShowDeleted);
			this.panel1.Controls.Add(this.labelSearch);
			this.panel1.Controls.Add(this.sbClear);
			this.panel1.Controls.Add(this.searchTextEdit);
			this.panel1.Controls.Add(this.simpleButtonPrint);
			this.panel1.Controls.Add(this.buttonAdd);
			this.panel1.Controls.Add(this.sbGroup);
			this.panel1.Controls.Add(this.sbDelete);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// buttonActions
			// 
			resources.ApplyResources(this.buttonActions, "buttonActions");
			this.buttonActions.Image = ((System.Drawing.Image)(resources.GetObject("buttonActions.Image")));
			this.buttonActions.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
			this.buttonActions.Name = "buttonActions";
			this.buttonActions.Click += new System.EventHandler(this.buttonActions_Click);
			// 
			// sbRestore
			// 
			resources.ApplyResources(this.sbRestore, "sbRestore");
			this.sbRestore.Name = "sbRestore";
			this.sbRestore.Click += new System.EventHandler(this.sbRestore_Click);
			// 
			// checkShowDeleted
			// 
			resources.ApplyResources(this.checkShowDeleted, "checkShowDeleted");
			this.checkShowDeleted.Name = "checkShowDeleted";
			this.checkShowDeleted.Properties.Caption = resources.GetString("checkShowDeleted.Properties.Caption");
			this.checkShowDeleted.CheckedChanged += new System.EventHandler(this.checkShowDeleted_CheckedChanged);
			// 
			// labelSearch
			// 
			resources.ApplyResources(this.labelSearch, "labelSearch");
			this.labelSearch.Name = "labelSearch";
			// 
			// sbClear
			// 
			resources.ApplyResources(this.sbClear, "sbClear");
			this.sbClear.Name = "sbClear";
			this.sbClear.Click += new System.EventHandler(this.sbClear_Click);
			// 
			// searchTextEdit
			// 
			resources.ApplyResources(this.searchTextEdit, "searchTextEdit");
			this.searchTextEdit.Grid = this.gridControlDiscount;
			this.searchTextEdit.Name = "searchTextEdit";
			this.searchTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.searchTextEdit.Properties.Appearance.Options.UseBackColor = true;
			this.searchTextEdit.Properties.ErrorCaption = resources.GetString("searchTextEdit.Properties.ErrorCaption");
			this.searchTextEdit.Properties.ErrorMessage = resources.GetString("searchTextEdit.Properties.ErrorMessage");
			// 
			// simpleButtonPrint
			// 
			resources.ApplyResources(this.simpleButtonPrint, "simpleButtonPrint");
			this.simpleButtonPrint.Name = "simpleButtonPrint";
			this.simpleButtonPrint.Click += new System.EventHandler(this.simpleButtonPrint_Click);
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonExportDiscountCardToCustomer});
			this.barManager.MaxItemId = 0;
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar3, "bar3");
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// barButtonExportDiscountCardToCustomer
			// 
			resources.ApplyResources(this.barButtonExportDiscountCardToCustomer, "barButtonExportDiscountCardToCustomer");
			this.barButtonExportDiscountCardToCustomer.Id = 33;
			this.barButtonExportDiscountCardToCustomer.Name = "barButtonExportDiscountCardToCustomer";
			this.barButtonExportDiscountCardToCustomer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSalesSelectedSessions_ItemClick);
			// 
			// popupMenuActions
			// 
			this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExportDiscountCardToCustomer)});
			this.popupMenuActions.Manager = this.barManager;
			this.popupMenuActions.Name = "popupMenuActions";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.gridControlDiscount);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.DoubleBuffered = true;
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.Name = "DiscountCardList";
			((System.ComponentModel.ISupportInitialize)(this.gridControlDiscount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inPlaceButonEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inPlaceComboBoxEdit)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkShowDeleted.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private Common.Controls.BrarovoGrid.BrarovoGrid gridControlDiscount;
        private Common.Controls.BrarovoGrid.BrarovoGridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colownerName;
        private DevExpress.XtraGrid.Columns.GridColumn colcardType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox inPlaceComboBoxEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colcardNum;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit inPlaceButonEdit;
        private DevExpress.XtraEditors.SimpleButton sbGroup;
        private DevExpress.XtraEditors.SimpleButton sbDelete;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPrint;
        private Framework.UI.Common.SearchTextEdit searchTextEdit;
        private DevExpress.XtraEditors.SimpleButton sbClear;
        private System.Windows.Forms.Label labelSearch;
        private DevExpress.XtraEditors.CheckEdit checkShowDeleted;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn colCardDeleted;
        private DevExpress.XtraEditors.SimpleButton sbRestore;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected DevExpress.XtraBars.BarManager barManager;
        protected DevExpress.XtraBars.PopupMenu popupMenuActions;
        protected DevExpress.XtraEditors.SimpleButton buttonActions;
        private DevExpress.XtraBars.BarButtonItem barButtonExportDiscountCardToCustomer;
    }
}
