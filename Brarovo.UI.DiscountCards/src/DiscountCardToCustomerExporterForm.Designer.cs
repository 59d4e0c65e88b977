using Brarovo.UI.Common.Controls.BrarovoGrid;
namespace Brarovo.UI.DiscountCards
{
    partial class DiscountCardToCustomerExporterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DefaultMenuItemsFactory defaultMenuItemsFactory2 = new DefaultMenuItemsFactory();
            this.checkEditSeparateOwnerName = new DevExpress.XtraEditors.CheckEdit();
            this.labelSurname = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxOwnerNameSeparateWay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gdDiscountCards = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.gvDiscountCards = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.gridColumnCardNumber = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnOwnerName = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnName = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnSurname = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnIsSelected = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.chkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUnselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuButtonActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(checkEditSeparateOwnerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxOwnerNameSeparateWay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gdDiscountCards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvDiscountCards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenuButtonActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditSeparateOwnerName
            // 
            this.checkEditSeparateOwnerName.EditValue = true;
            this.checkEditSeparateOwnerName.Location = new System.Drawing.Point(13, 13);
            this.checkEditSeparateOwnerName.Name = "checkEditSeparateOwnerName";
            this.checkEditSeparateOwnerName.Properties.Caption = "Разделять значение поля \"Имя владельца\" на \"Имя Отчетсво\" и \"Фамилия\"";
            this.checkEditSeparateOwnerName.Size = new System.Drawing.Size(615, 19);
            this.checkEditSeparateOwnerName.TabIndex = 0;
            this.checkEditSeparateOwnerName.CheckedChanged += new System.EventHandler(this.checkEditSeparateOwnerName_CheckedChanged);
            // 
            // labelSurname
            // 
            this.labelSurname.Location = new System.Drawing.Point(13, 41);
            this.labelSurname.Name = "labelSurname";
            this.labelSurname.Size = new System.Drawing.Size(144, 13);
            this.labelSurname.TabIndex = 1;
            this.labelSurname.Text = "В поле \"Фамилия\" записать: ";
            // 
            // comboBoxOwnerNameSeparateWay
            // 
            this.comboBoxOwnerNameSeparateWay.EditValue = "Первое слово";
            this.comboBoxOwnerNameSeparateWay.Location = new System.Drawing.Point(183, 38);
            this.comboBoxOwnerNameSeparateWay.Name = "comboBoxOwnerNameSeparateWay";
            this.comboBoxOwnerNameSeparateWay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxOwnerNameSeparateWay.Properties.Items.AddRange(new object[] {
            "Первое слово",
            "Последнее слово"});
            this.comboBoxOwnerNameSeparateWay.Size = new System.Drawing.Size(226, 20);
            this.comboBoxOwnerNameSeparateWay.TabIndex = 2;
            this.comboBoxOwnerNameSeparateWay.SelectedValueChanged += new System.EventHandler(this.comboBoxOwnerNameSepareteWay_SelectedValueChanged);
            // 
            // gdDiscountCards
            // 
            this.gdDiscountCards.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.gdDiscountCards.ColumnsRemovingAvailable = true;
            this.gdDiscountCards.Cursor = System.Windows.Forms.Cursors.Default;
            this.gdDiscountCards.EmptyGridLabel = "Список пуст";
            this.gdDiscountCards.EmptyGridLabelFont = new System.Drawing.Font("Verdana", 30F);
            this.gdDiscountCards.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gdDiscountCards.Location = new System.Drawing.Point(4, 64);
            this.gdDiscountCards.MainView = this.gvDiscountCards;
            this.gdDiscountCards.MenuItemsFactory = defaultMenuItemsFactory2;
            this.gdDiscountCards.Name = "gdDiscountCards";
            this.gdDiscountCards.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkEdit});
            this.gdDiscountCards.RestoreLayout = true;
            this.gdDiscountCards.ShowAddMenuItem = false;
            this.gdDiscountCards.ShowClipboardMenu = false;
            this.gdDiscountCards.ShowContextMenu = false;
            this.gdDiscountCards.ShowDeleteMenuItem = false;
            this.gdDiscountCards.ShowEditMenuItem = false;
            this.gdDiscountCards.Size = new System.Drawing.Size(639, 359);
            this.gdDiscountCards.TabIndex = 116;
            this.gdDiscountCards.UseMultyColumnSortHelper = false;
            this.gdDiscountCards.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDiscountCards});
            this.gdDiscountCards.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gdDiscountCards_MouseDown);
            // 
            // gvDiscountCards
            // 
            this.gvDiscountCards.AllowCopy = false;
            this.gvDiscountCards.AllowCut = false;
            this.gvDiscountCards.AllowPaste = false;
            this.gvDiscountCards.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gvDiscountCards.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gvDiscountCards.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvDiscountCards.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvDiscountCards.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gvDiscountCards.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gvDiscountCards.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDiscountCards.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDiscountCards.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gvDiscountCards.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gvDiscountCards.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDiscountCards.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDiscountCards.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gvDiscountCards.Appearance.HorzLine.BorderColor = System.Drawing.Color.Gray;
            this.gvDiscountCards.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gvDiscountCards.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvDiscountCards.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvDiscountCards.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvDiscountCards.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gvDiscountCards.Appearance.OddRow.Options.UseBackColor = true;
            this.gvDiscountCards.Appearance.Row.BorderColor = System.Drawing.Color.Black;
            this.gvDiscountCards.Appearance.Row.Options.UseBorderColor = true;
            this.gvDiscountCards.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gvDiscountCards.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gvDiscountCards.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDiscountCards.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDiscountCards.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCardNumber,
            this.gridColumnOwnerName,
            this.gridColumnName,
            this.gridColumnSurname,
            this.gridColumnIsSelected});
            this.gvDiscountCards.GridControl = this.gdDiscountCards;
            this.gvDiscountCards.Name = "gvDiscountCards";
            this.gvDiscountCards.OptionsMenu.EnableColumnMenu = false;
            this.gvDiscountCards.OptionsMenu.EnableFooterMenu = false;
            this.gvDiscountCards.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvDiscountCards.OptionsView.EnableAppearanceOddRow = true;
            this.gvDiscountCards.OptionsView.ShowGroupPanel = false;
            this.gvDiscountCards.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gvDiscountCards.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gridColumnCardNumber
            // 
            this.gridColumnCardNumber.BoundedDataId = null;
            this.gridColumnCardNumber.Caption = "Номер";
            this.gridColumnCardNumber.FieldName = "CardNumber";
            this.gridColumnCardNumber.Name = "gridColumnCardNumber";
            this.gridColumnCardNumber.OptionsColumn.AllowEdit = false;
            this.gridColumnCardNumber.Visible = true;
            this.gridColumnCardNumber.VisibleIndex = 0;
            // 
            // gridColumnOwnerName
            // 
            this.gridColumnOwnerName.BoundedDataId = null;
            this.gridColumnOwnerName.Caption = "Имя владельца";
            this.gridColumnOwnerName.FieldName = "OwnerName";
            this.gridColumnOwnerName.Name = "gridColumnOwnerName";
            this.gridColumnOwnerName.OptionsColumn.AllowEdit = false;
            this.gridColumnOwnerName.Visible = true;
            this.gridColumnOwnerName.VisibleIndex = 1;
            // 
            // gridColumnName
            // 
            this.gridColumnName.BoundedDataId = null;
            this.gridColumnName.Caption = "Поле \"Имя Отчество\"";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 2;
            // 
            // gridColumnSurname
            // 
            this.gridColumnSurname.BoundedDataId = null;
            this.gridColumnSurname.Caption = "Поле \"Фамилия\"";
            this.gridColumnSurname.FieldName = "Surname";
            this.gridColumnSurname.Name = "gridColumnSurname";
            this.gridColumnSurname.OptionsColumn.AllowEdit = false;
            this.gridColumnSurname.Visible = true;
            this.gridColumnSurname.VisibleIndex = 3;
            // 
            // gridColumnIsSelected
            // 
            this.gridColumnIsSelected.BoundedDataId = null;
            this.gridColumnIsSelected.Caption = "Выбрать";
            this.gridColumnIsSelected.ColumnEdit = this.chkEdit;
            this.gridColumnIsSelected.FieldName = "IsSelected";
            this.gridColumnIsSelected.Name = "gridColumnIsSelected";
            this.gridColumnIsSelected.Visible = true;
            this.gridColumnIsSelected.VisibleIndex = 4;
            // 
            // chkEdit
            // 
            this.chkEdit.AutoHeight = false;
            this.chkEdit.Name = "chkEdit";
            this.chkEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonSelectAll,
            this.barButtonUnselectAll});
            this.barManager.MaxItemId = 38;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(646, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 461);
            this.barDockControlBottom.Size = new System.Drawing.Size(646, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 461);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(646, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 461);
            // 
            // barButtonSelectAll
            // 
            this.barButtonSelectAll.Caption = "Включить все";
            this.barButtonSelectAll.Id = 5;
            this.barButtonSelectAll.Name = "barButtonSelectAll";
            this.barButtonSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSelectAll_ItemClick);
            // 
            // barButtonUnselectAll
            // 
            this.barButtonUnselectAll.Caption = "Исключить все";
            this.barButtonUnselectAll.Id = 6;
            this.barButtonUnselectAll.Name = "barButtonUnselectAll";
            this.barButtonUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUnselectAll_ItemClick);
            // 
            // popupMenuButtonActions
            // 
            this.popupMenuButtonActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonUnselectAll)});
            this.popupMenuButtonActions.Manager = this.barManager;
            this.popupMenuButtonActions.Name = "popupMenuButtonActions";
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.buttonCancel);
            this.panelControl1.Controls.Add(this.buttonOK);
            this.panelControl1.Location = new System.Drawing.Point(4, 424);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(639, 33);
            this.panelControl1.TabIndex = 123;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(567, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(67, 23);
            this.buttonCancel.TabIndex = 120;
            this.buttonCancel.Text = "Отмена";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(481, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(67, 23);
            this.buttonOK.TabIndex = 119;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            // 
            // DiscountCardToCustomerExporterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 461);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gdDiscountCards);
            this.Controls.Add(this.comboBoxOwnerNameSeparateWay);
            this.Controls.Add(this.labelSurname);
            this.Controls.Add(this.checkEditSeparateOwnerName);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscountCardToCustomerExporterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Экспорт в справочник гостей";
            ((System.ComponentModel.ISupportInitialize)(checkEditSeparateOwnerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxOwnerNameSeparateWay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gdDiscountCards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvDiscountCards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenuButtonActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private DevExpress.XtraEditors.CheckEdit checkEditSeparateOwnerName;
        private DevExpress.XtraEditors.LabelControl labelSurname;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxOwnerNameSeparateWay;
        private BrarovoGrid gdDiscountCards;
        private BrarovoGridView gvDiscountCards;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkEdit;
        private BrarovoGridColumn gridColumnCardNumber;
        private BrarovoGridColumn gridColumnOwnerName;
        private BrarovoGridColumn gridColumnName;
        private BrarovoGridColumn gridColumnSurname;
        private BrarovoGridColumn gridColumnIsSelected;
        protected DevExpress.XtraBars.BarManager barManager;
        protected DevExpress.XtraBars.PopupMenu popupMenuButtonActions;
        protected DevExpress.XtraBars.BarButtonItem barButtonSelectAll;
        protected DevExpress.XtraBars.BarButtonItem barButtonUnselectAll;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        #endregion
    }
}
