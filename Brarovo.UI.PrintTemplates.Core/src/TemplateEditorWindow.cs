/*
 * Hosts the Stimulsoft ribbon designer for one template package in a child window, tying designer
 * saves and window closing to the template repository. The static constructor hooks two
 * process-wide designer events and hides designer menu entries. The handlers find the owning
 * window through the designer's Tag, which the instance constructor sets. A designer save writes
 * the report into the package and stores it unless a designer close is under way. On closing, the
 * window warns about report check errors, then asks whether to save changes.
 */
using System.Linq;
namespace Brarovo.UI.PrintTemplates.Core
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;
    using Properties;
    using Brarovo.Common;
    using Brarovo.UI.Common.Controls.ChildWindow;
    using Brarovo.UI.Common.Helpers;
    using Brarovo.UI.PrintTemplates.Core.Interfaces;

    using Stimulsoft.Report;
    using Stimulsoft.Report.Check;
    using Stimulsoft.Report.Design;

    public sealed class TemplateEditorWindow : ChildWindowBase
    {
        /// <summary>
        /// Runs once per process, so every designer instance raises these handlers; windows are
        /// told apart only through designer.Tag.
        /// </summary>
        static TemplateEditorWindow()
        {
            StiOptions.Engine.GlobalEvents.SavingReportInDesigner +=
                GlobalEventsSavingReportInDesigner;
            StiOptions.Engine.GlobalEvents.ClosingDesigner += GlobalEventsClosingDesigner;

            // Для удаления кнопки "Save" в StiDesigner
            StiOptions.Designer.DontAskSaveReport = true;

            // Для удаления кнопки "Open" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuReportOpen = false;

            // Для удаления кнопки "Create new report/report template" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuNew = false;

            // Для удаления кнопки "Save As" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuReportSaveAs = false;

            // Для удаления кнопки "Recent Files" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuRecentFiles = false;

            // Для удаления кнопки "Options" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuOptions = false;

            // Для удаления кнопки "Close" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuClose = false;

            // Для удаления кнопки "Exit" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuExit = false;

            // Для удаления кнопки "About" в StiDesigner
            StiOptions.Designer.Ribbon.ShowAbout = false;

            // Для удаления кнопки "Check For Issues" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuCheckForIssues = false;

            // Для удаления кнопки "Report Setup" в StiDesigner
            StiOptions.Designer.Ribbon.ShowMainMenuReportSetup = false;
        }

        private TemplateEditorWindow()
            : this(new TemplatePackage())
        {
        }

        /// <summary>
        /// The base receives the package Guid, which is Guid.Empty for a package made with the
        /// default constructor.
        /// </summary>
        public TemplateEditorWindow(TemplatePackage package)
            : base(package.Guid)
        {
            this.InitializeComponent();
            this.Icon = CompanySetup.AppIcon;
            this.Package = package;
            this.Director = new TemplateDirector(this);

            this.stiRibbonDesignerControl.Report = package.GetStiReport();
            this.stiRibbonDesignerControl.Tag = this;
            this.Text = string.Format("{0} - {1}.mrt", this.Text, this.Package.Name);
        }

        private bool ModifyBeforeClosing
        {
            get;
            set;
        }

        private bool SaveFailed
        {
            get;
            set;
        }

        public TemplatePackage Package
        {
            get;
            private set;
        }

        private ITemplateDirector Director
        {
            get;
            set;
        }

        private bool IsClosingDesigner
        {
            get;
            set;
        }

        /// <summary>
        /// Read straight from the designer's report, so it follows every edit and the IsModified
        /// restore in OnFormClosingProcess.
        /// </summary>
        public override bool IsModify
        {
            get
            {
                return this.stiRibbonDesignerControl.Report.IsModified;
            }
        }

        /// <summary>
        /// Compile failures are swallowed so the check engine still runs. Returns true when any
        /// check result has Error status.
        /// </summary>
        private bool CheckReportErrors()
        {
            StiReport report = this.stiRibbonDesignerControl.Report;
            try
            {
                report.Compile();
            }
            catch
            {
            }

            var checker = new StiCheckEngine();
            var result = checker.CheckReport(report).Any(r => r.Status == StiCheckStatus.Error);
            return result;
        }

        /// <summary>
        /// Records that the designer is closing and its modification state at that moment, for the
        /// save handler and OnFormClosingProcess.
        /// </summary>
        private static void GlobalEventsClosingDesigner(object sender, CancelEventArgs cancelEventArgs)
        {
            var designer = sender as StiDesignerControl;
            if (designer == null)
            {
                return;
            }

            var editorWindow = designer.Tag as TemplateEditorWindow;
            if (editorWindow == null)
            {
                return;
            }

            editorWindow.IsClosingDesigner = true;
            editorWindow.ModifyBeforeClosing= editorWindow.IsModify;
        }

        private static void GlobalEventsSavingReportInDesigner(object sender, StiSavingObjectEventArgs e)
        {
            var designer = sender as StiDesignerControl;
            if (designer == null)
            {
                return;
            }

            var editorWindow = designer.Tag as TemplateEditorWindow;
            if (editorWindow == null)
            {
                return;
            }

            // While a designer close is in progress, designer saves are ignored;
            // OnFormClosingProcess decides about saving and clears this flag.
            if (editorWindow.IsClosingDesigner)
            {
                return;
            }

            editorWindow.SaveReport();
        }

        /// <summary>
        /// Writing into the package also restamps its modification info. SaveFailed records the
        /// repository result for OnFormClosingProcess, and the success message and saving event
        /// follow only a successful save.
        /// </summary>
        private void SaveReport()
        {
            var package = this.Package;
            var report = this.stiRibbonDesignerControl.Report;
            if (report == null)
            {
                return;
            }

            package.SaveData(report);
            this.SaveFailed = !this.Director.Repository.Save(package);
            if (this.SaveFailed)
            {
                return;
            }

            GuiUtil.ShowInfoMessage(this, Resources.PrintTemplateManagerSaveTemplateSucceed);
            this.RaiseSavingEvent();
        }

        protected override void OnFormClosingProcess(FormClosingEventArgs e)
        {
            this.IsClosingDesigner = false;

            // Only a true state is put back, so a report that was modified when the designer began
            // closing still counts as modified for the prompt below.
            if (this.ModifyBeforeClosing)
            {
                this.stiRibbonDesignerControl.Report.IsModified = this.ModifyBeforeClosing;
            }

            // Предупреждение о корректности генерируемого скрипта
            if (this.CheckReportErrors())
            {
                var answer = GuiUtil.ShowMessageBox(this, string.Format(
                Properties.Resources.PrintTemplateReportContainsErrors,
                this.Package.Name),
                Framework.Properties.Resources.GuiUtilWarningMessageCaption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Hand);

                // Any answer but Yes opens the report checker and keeps the window open.
                if (answer != DialogResult.Yes)
                {
                    this.stiRibbonDesignerControl.sbpReportChecker_Click(this, EventArgs.Empty);
                    e.Cancel = true;
                    return;
                }
            }

            // An unmodified report closes without a save prompt.
            if (!this.IsModify)
            {
                return;
            }

            var result = GuiUtil.ShowYesNоCancelMessageBox(this, string.Format(
                Resources.PrintTemplateSaveQuestion,
                this.Package.Name));

            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            // No lets the close go ahead without saving; Yes cancels the close if the save failed.
            if (result == DialogResult.Yes)
            {
                this.SaveReport();
                if (this.SaveFailed)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// An unmodified window closes at once and returns true. Otherwise the window is brought
        /// forward so the close prompts are seen, and the result is whether Decision ends as Yes.
        /// </summary>
        public override bool CloseWithCheck()
        {
            if (!this.IsModify)
            {
                this.Close();
                return true;
            }

            this.SetToFront();
            this.Close();
            return this.Decision == CloseDecision.Yes;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateEditorWindow));
            this.stiRibbonDesignerControl = new StiRibbonDesignerControl();
            this.SuspendLayout();
            // stiRibbonDesignerControl
            this.stiRibbonDesignerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.stiRibbonDesignerControl, "stiRibbonDesignerControl");
            this.stiRibbonDesignerControl.Name = "stiRibbonDesignerControl";
            this.stiRibbonDesignerControl.ShowCaption = false;
            this.stiRibbonDesignerControl.ShowHelp = false;
            // TemplateEditorWindow
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.stiRibbonDesignerControl);
            this.Name = "TemplateEditorWindow";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Stimulsoft.Report.Design.StiRibbonDesignerControl stiRibbonDesignerControl;
        
    }
}
