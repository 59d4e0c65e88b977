namespace Brarovo.UI.PrintTemplates.Core.Forms
{
    partial class FormCreateTemplate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateTemplate));
            this.groupBoxName = new System.Windows.Forms.GroupBox();
            this.textEditName = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
            this.groupBoxModel = new System.Windows.Forms.GroupBox();
            this.listBoxModels = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            this.groupBoxModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxModels)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxName
            // 
            this.groupBoxName.Controls.Add(this.textEditName);
            resources.ApplyResources(this.groupBoxName, "groupBoxName");
            this.groupBoxName.Name = "groupBoxName";
            this.groupBoxName.TabStop = false;
            // 
            // textEditName
            // 
            this.textEditName.AllowNegativNumber = true;
            this.textEditName.AllowNullInput = DevExpress.Utils.DefaultBoolean.Default;
            this.textEditName.DataType = Brarovo.Framework.UI.Common.DataType.String;
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.MaxDecimalValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.textEditName.MinDecimalValue = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.textEditName.Name = "textEditName";
            this.textEditName.Properties.AllowNegativNumber = true;
            this.textEditName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditName.Properties.Appearance.BackColor")));
            this.textEditName.Properties.Appearance.Options.UseBackColor = true;
            this.textEditName.Properties.ClearValueOnProprtiesChange = false;
            this.textEditName.Properties.DataType = Brarovo.Framework.UI.Common.DataType.String;
            this.textEditName.Properties.ErrorCaption = resources.GetString("textEditName.Properties.ErrorCaption");
            this.textEditName.Properties.ErrorMessage = resources.GetString("textEditName.Properties.ErrorMessage");
            this.textEditName.Properties.MaxDecimalValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.textEditName.Properties.MaxLength = 100;
            this.textEditName.Properties.MinDecimalValue = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.textEditName.Properties.SelectAllOnEnter = true;
            this.textEditName.SelectAllOnEnter = true;
            this.textEditName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEditName_KeyUp);
            // 
            // groupBoxModel
            // 
            this.groupBoxModel.Controls.Add(this.listBoxModels);
            resources.ApplyResources(this.groupBoxModel, "groupBoxModel");
            this.groupBoxModel.Name = "groupBoxModel";
            this.groupBoxModel.TabStop = false;
            // 
            // listBoxModels
            // 
            this.listBoxModels.CheckOnClick = true;
            resources.ApplyResources(this.listBoxModels, "listBoxModels");
            this.listBoxModels.Name = "listBoxModels";
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.buttonCancel, 2, 0);
            this.panelButtons.Controls.Add(this.buttonOk, 1, 0);
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormCreateTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxModel);
            this.Controls.Add(this.groupBoxName);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormCreateTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormLoad);
            this.groupBoxName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            this.groupBoxModel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxModels)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxName;
        private System.Windows.Forms.GroupBox groupBoxModel;
        private System.Windows.Forms.TableLayoutPanel panelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private Brarovo.Framework.UI.Common.BrarovoTextEdit textEditName;
        private DevExpress.XtraEditors.CheckedListBoxControl listBoxModels;
    }
}
