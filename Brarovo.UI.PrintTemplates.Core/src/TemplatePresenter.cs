using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Properties;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core
{
    /// <summary>
    /// Prints with templates: each template is filled with the models of its provider (which first gets its
    /// documents from the server) and rendered; the reports are then shown in the preview or printed.
    /// </summary>
    public class TemplatePresenter
    {
        private readonly IEnumerable<TemplatePresenterData> presenterData;

        public TemplatePresenter(IEnumerable<TemplatePresenterData> presenterData)
        {
            this.presenterData = presenterData;
        }

        /// <summary>
        /// Makes the reports and shows them in the preview (or prints them); gives them, or null when a document
        /// must be saved first.
        /// </summary>
        public List<StiReport> GetReport(bool preview)
        {
            var reports = new List<StiReport>();
            using (var progress = new ProgressWindow())
            {
                progress.Show();
                foreach (var data in presenterData)
                {
                    var provider = data.Provider;
                    var documentProvider = provider as IDocumentTemplateDataProvider;
                    if (documentProvider != null)
                    {
                        if (!documentProvider.IsSavedDocument)
                        {
                            GuiUtil.ShowErrorMessage(progress, Resources.SaveDocumentBeforePrint);
                            return null;
                        }
                        progress.Step(Resources.PrintExecuteGetFromServer);
                        documentProvider.FillData();
                    }
                    var beforeBuild = provider as IBeforeBuildReport;
                    if (beforeBuild != null)
                    {
                        beforeBuild.BeforeBuildReport();
                    }
                    progress.Step(Resources.PrintExecuteFillData);
                    var models = provider.ConvertToModels();
                    if (models == null || models.Count == 0)
                    {
                        GuiUtil.ShowInfoMessage(progress, Resources.PrintExecuteDataNotPresent);
                        continue;
                    }
                    var filled = data.Creator.FillReports(data.Package, models);
                    if (filled == null || filled.Count != models.Count)
                    {
                        GuiUtil.ShowErrorMessage(progress, Resources.PrintExecutDataReportError);
                        continue;
                    }
                    progress.Step(Resources.PrintExecuteRender);
                    reports.AddRange(filled.Select(report => report.Render()));
                }
            }
            foreach (var report in reports)
            {
                if (preview)
                {
                    report.Show();
                }
                else
                {
                    report.Print();
                }
            }
            return reports;
        }

        /// <summary>
        /// Tells the step of the printing.
        /// </summary>
        private sealed class ProgressWindow : Form
        {
            private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

            public ProgressWindow()
            {
                Text = Resources.PrintExecuteTitle;
                ClientSize = new Size(320, 80);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                ControlBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterScreen;
                Controls.Add(label);
            }

            public void Step(string text)
            {
                label.Text = text;
                Refresh();
            }
        }
    }
}
