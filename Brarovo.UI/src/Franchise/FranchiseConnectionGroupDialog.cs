/*
 * Backs a modal dialog for editing a connection group. SetData copies a ConnectionGroup into the
 * controls. The user edits the name and the department set, and the supplier grid is display-only.
 * OK closes the dialog with DialogResult.OK only after validation passes, and Cancel or Escape
 * close it with DialogResult.Cancel. The caller then reads GetFranchise, which builds a new
 * ConnectionGroup from the stored id, the name text and the checked departments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Helpers;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.UI.Common.Controls.Buttons;
using Brarovo.UI.Properties;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using static Brarovo.UI.VisualConfiguration;

namespace Brarovo.UI.Franchise
{
	public class FranchiseConnectionGroupDialog : XtraForm
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private ButtonsPanelControl buttonsPanel;
		private LabelControl lblName;
		private BrarovoTextEdit txtName;
		private LabelControl lblDepartments;
		private CheckedCorporationObjectControl chkDepartments;
		/// <summary>
		/// Starts as a fresh Guid, so GetFranchise called without a prior SetData returns a group
		/// with a new id.
		/// </summary>
		private System.Guid franchiseId = System.Guid.NewGuid();
		private DevExpress.XtraEditors.CheckEdit chkIsOuter;
		private DevExpress.XtraEditors.LabelControl lblSupplier;
		private DevExpress.XtraGrid.GridControl gridSuppliers;
		private DevExpress.XtraGrid.Views.Grid.GridView gvSuppliers;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierName;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierRepresentsConnectionGroup;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditRepresentsConnectionGroup;

		public FranchiseConnectionGroupDialog()
		{
			InitializeComponent();
            // In the designer the runtime-only setup below is skipped.
            if(VsHelper.IsDesigntime)
            {
                return;
            }
            chkDepartments.MultiCheck = true;
		    chkDepartments.AvailableTypes = new List<Type> {typeof (DepartmentEntity)};
            // In RMS mode every department is checked and the picker is disabled, so the user
            // cannot change the selection.
            if (VisualConfiguration.INSTANCE.IsRMS)
		    {
		        chkDepartments.CheckAll();
		        chkDepartments.Enabled = false;
		    }
		}

		public void SetData(ConnectionGroup franchise)
		{
			franchiseId = franchise.Id;
            txtName.Text = franchise.Name;
            chkDepartments.CheckItems(franchise.Departments);
            chkIsOuter.Checked = franchise.Outer;
            // Outer groups are read-only here: with OK disabled, the dialog can only be left
            // through Cancel or Escape.
            if (franchise.Outer)
            {
                chkDepartments.Enabled = txtName.Enabled = buttonsPanel.ButtonOk.Enabled = false;
            }
            // A null supplier list leaves the grid's current data source in place.
            if (franchise.RepresentativeSuppliers != null)
            {
                gridSuppliers.DataSource = franchise.RepresentativeSuppliers;
            }
        }

		/// <summary>
		/// Builds a new object rather than updating the one passed to SetData, and carries only the
		/// id, the name and the departments, not Outer or the suppliers.
		/// </summary>
		internal ConnectionGroup GetFranchise()
		{
		    return new ConnectionGroup(franchiseId, txtName.Text)
		    {
		        Departments = new HashSet<DepartmentEntity>(chkDepartments.GetCheckedItems<DepartmentEntity>())
            };
		}

		private void Cancel()
		{
			DialogResult = DialogResult.Cancel;
		}

		private void buttonsPanel_ClickOk(object sender, System.EventArgs e)
		{
			var validationError = GetValidationError();
			if (!string.IsNullOrEmpty(validationError))
			{
				GuiUtil.ShowErrorMessage(this, validationError);
				return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Returns the message for the first rule that fails, or null when all pass; a blank name
		/// with no departments yields only the name message.
		/// </summary>
		private string GetValidationError()
		{
			if (string.IsNullOrWhiteSpace(txtName.Text))
				return Resources.FranchiseConnectionGroupDialogNameMustBeDefined;

			if (chkDepartments.CheckedItems.Length == 0)
				return Resources.FranchiseConnectionGroupDialogAtLeastOneDepartmentMustBeChecked;

			return null;
		}

		private void buttonsPanel_ClickCancel(object sender, System.EventArgs e)
		{
			Cancel();
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so Escape reaches the form even while a child
		/// control has focus.
		/// </summary>
		private void FranchiseForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Cancel();
			}
		}

		//Очищает любые используемые ресурсы.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Требуемый метод для поддержки конструктора — не изменяйте 
		//содержимое этого метода с помощью редактора кода.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FranchiseConnectionGroupDialog));
			Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.txtName = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
			this.lblDepartments = new DevExpress.XtraEditors.LabelControl();
			this.chkDepartments = new Brarovo.UI.Common.CheckedCorporationObjectControl();
			this.chkIsOuter = new DevExpress.XtraEditors.CheckEdit();
			this.lblSupplier = new DevExpress.XtraEditors.LabelControl();
			this.gridSuppliers = new DevExpress.XtraGrid.GridControl();
			this.gvSuppliers = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSupplierName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSupplierRepresentsConnectionGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditRepresentsConnectionGroup = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.buttonsPanel = new Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDepartments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsOuter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSuppliers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSuppliers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRepresentsConnectionGroup)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.lblName, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.txtName, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.lblDepartments, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.chkDepartments, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.chkIsOuter, 0, 5);
			this.tableLayoutPanel.Controls.Add(this.lblSupplier, 0, 6);
			this.tableLayoutPanel.Controls.Add(this.gridSuppliers, 1, 6);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// lblDepartments
			// 
			resources.ApplyResources(this.lblDepartments, "lblDepartments");
			this.lblDepartments.Name = "lblDepartments";
			// 
			// chkDepartments
			// 
			resources.ApplyResources(this.chkDepartments, "chkDepartments");
			this.chkDepartments.ColumnsRemovingAvailable = true;
			this.chkDepartments.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkDepartments.DataViewState = Brarovo.UI.Common.BrarovoDataViewState.CreateNew;
			this.chkDepartments.ImageDirection = Brarovo.UI.Common.BrarovoDataViewImageDirection.CenterCenter;
			this.chkDepartments.MenuItemsFactory = defaultMenuItemsFactory1;
			this.chkDepartments.Name = "chkDepartments";
			this.chkDepartments.NeedContextMenuBuild = true;
			this.chkDepartments.OnlyWorkingDepartments = false;
			this.chkDepartments.RestoreLayout = true;
			this.chkDepartments.ShowAddMenuItem = false;
			this.chkDepartments.ShowClipboardMenu = false;
			this.chkDepartments.ShowContextMenu = false;
			this.chkDepartments.ShowDeleteMenuItem = false;
			this.chkDepartments.ShowEditMenuItem = false;
			this.chkDepartments.UseMultyColumnSortHelper = false;
			// 
			// chkIsOuter
			// 
			this.tableLayoutPanel.SetColumnSpan(this.chkIsOuter, 2);
			resources.ApplyResources(this.chkIsOuter, "chkIsOuter");
			this.chkIsOuter.Name = "chkIsOuter";
			this.chkIsOuter.Properties.Caption = resources.GetString("chkIsOuter.Properties.Caption");
			// 
			// lblSupplier
			// 
			resources.ApplyResources(this.lblSupplier, "lblSupplier");
			this.lblSupplier.Name = "lblSupplier";
			// 
			// gridSuppliers
			// 
			this.gridSuppliers.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.gridSuppliers, "gridSuppliers");
			this.gridSuppliers.MainView = this.gvSuppliers;
			this.gridSuppliers.Name = "gridSuppliers";
			this.gridSuppliers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditRepresentsConnectionGroup});
			this.gridSuppliers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSuppliers});
			// 
			// gvSuppliers
			// 
			this.gvSuppliers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSupplierName,
            this.colSupplierRepresentsConnectionGroup});
			this.gvSuppliers.GridControl = this.gridSuppliers;
			this.gvSuppliers.Name = "gvSuppliers";
			this.gvSuppliers.OptionsBehavior.Editable = false;
			this.gvSuppliers.OptionsBehavior.ReadOnly = true;
			this.gvSuppliers.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvSuppliers.OptionsView.ShowGroupPanel = false;
			this.gvSuppliers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSupplierName, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colSupplierName
			// 
			resources.ApplyResources(this.colSupplierName, "colSupplierName");
			this.colSupplierName.FieldName = "NameLocal";
			this.colSupplierName.Name = "colSupplierName";
			this.colSupplierName.OptionsFilter.AllowFilter = false;
			this.colSupplierName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// colSupplierRepresentsConnectionGroup
			// 
			resources.ApplyResources(this.colSupplierRepresentsConnectionGroup, "colSupplierRepresentsConnectionGroup");
			this.colSupplierRepresentsConnectionGroup.ColumnEdit = this.repositoryItemCheckEditRepresentsConnectionGroup;
			this.colSupplierRepresentsConnectionGroup.FieldName = "RepresentsFranchiseConnectionGroup";
			this.colSupplierRepresentsConnectionGroup.Name = "colSupplierRepresentsConnectionGroup";
			this.colSupplierRepresentsConnectionGroup.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEditRepresentsConnectionGroup
			// 
			resources.ApplyResources(this.repositoryItemCheckEditRepresentsConnectionGroup, "repositoryItemCheckEditRepresentsConnectionGroup");
			this.repositoryItemCheckEditRepresentsConnectionGroup.Name = "repositoryItemCheckEditRepresentsConnectionGroup";
			this.repositoryItemCheckEditRepresentsConnectionGroup.ReadOnly = true;
			// 
			// buttonsPanel
			// 
			resources.ApplyResources(this.buttonsPanel, "buttonsPanel");
			this.buttonsPanel.ButtonApply.Enabled = true;
			this.buttonsPanel.ButtonApply.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Apply;
			this.buttonsPanel.ButtonApply.Visible = false;
			this.buttonsPanel.ButtonCancel.Enabled = true;
			this.buttonsPanel.ButtonCancel.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Cancel;
			this.buttonsPanel.ButtonCancel.Visible = true;
			this.buttonsPanel.ButtonClose.Enabled = true;
			this.buttonsPanel.ButtonClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Close;
			this.buttonsPanel.ButtonClose.Visible = false;
			this.buttonsPanel.ButtonExitWithoutSave.Enabled = true;
			this.buttonsPanel.ButtonExitWithoutSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.ExitWithoutSave;
			this.buttonsPanel.ButtonExitWithoutSave.Visible = false;
			this.buttonsPanel.ButtonOk.Enabled = true;
			this.buttonsPanel.ButtonOk.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Ok;
			this.buttonsPanel.ButtonOk.Visible = true;
			this.buttonsPanel.ButtonRefresh.Enabled = true;
			this.buttonsPanel.ButtonRefresh.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Refresh;
			this.buttonsPanel.ButtonRefresh.Visible = false;
			this.buttonsPanel.ButtonSave.Enabled = true;
			this.buttonsPanel.ButtonSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Save;
			this.buttonsPanel.ButtonSave.Visible = false;
			this.buttonsPanel.ButtonSaveAndClose.Enabled = true;
			this.buttonsPanel.ButtonSaveAndClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.SaveAndClose;
			this.buttonsPanel.ButtonSaveAndClose.Visible = false;
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.ClickCancel += new System.EventHandler(this.buttonsPanel_ClickCancel);
			this.buttonsPanel.ClickOk += new System.EventHandler(this.buttonsPanel_ClickOk);
			// 
			// FranchiseConnectionGroupDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonsPanel);
			this.Controls.Add(this.tableLayoutPanel);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "FranchiseConnectionGroupDialog";
			this.ShowIcon = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FranchiseForm_KeyDown);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDepartments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsOuter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSuppliers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSuppliers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRepresentsConnectionGroup)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
