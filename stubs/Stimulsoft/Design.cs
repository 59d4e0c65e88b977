// Stand-in for the Stimulsoft report designer (namespace Stimulsoft.Report.Design) and the engine's options and
// global events (StiOptions): a plain control holding the report, with its dictionary as a tree, the first page's
// text components as lines to edit, a Save button that raises the saving event, a report checker, and the closing
// event raised when the form holding the designer closes. It has none of the menu items that the ribbon options hide.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Stimulsoft.Report.Check;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    public static class StiOptions
    {
        public static class Engine
        {
            public static class GlobalEvents
            {
                public static event StiSavingObjectEventHandler SavingReportInDesigner;

                public static event CancelEventHandler ClosingDesigner;

                internal static void InvokeSavingReportInDesigner(object sender, StiSavingObjectEventArgs e)
                {
                    SavingReportInDesigner?.Invoke(sender, e);
                }

                internal static void InvokeClosingDesigner(object sender, CancelEventArgs e)
                {
                    ClosingDesigner?.Invoke(sender, e);
                }
            }
        }

        public static class Designer
        {
            /// <summary>
            /// The designer saves without asking; the stand-in never asks.
            /// </summary>
            public static bool DontAskSaveReport;

            public static class Ribbon
            {
                public static bool ShowMainMenuReportOpen = true;
                public static bool ShowMainMenuNew = true;
                public static bool ShowMainMenuReportSaveAs = true;
                public static bool ShowMainMenuRecentFiles = true;
                public static bool ShowMainMenuOptions = true;
                public static bool ShowMainMenuClose = true;
                public static bool ShowMainMenuExit = true;
                public static bool ShowAbout = true;
                public static bool ShowMainMenuCheckForIssues = true;
                public static bool ShowMainMenuReportSetup = true;
            }
        }
    }
}

namespace Stimulsoft.Report.Design
{
    public class StiSavingObjectEventArgs : EventArgs
    {
    }

    public delegate void StiSavingObjectEventHandler(object sender, StiSavingObjectEventArgs e);

    public class StiDesignerControl : UserControl
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
        private readonly TreeView dictionaryTree = new TreeView { Dock = DockStyle.Left, Width = 260 };
        private readonly TextBox pageText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsReturn = true, AcceptsTab = true, Font = new Font(FontFamily.GenericMonospace, 10) };
        private readonly ListBox checks = new ListBox { Dock = DockStyle.Bottom, Height = 80, Visible = false };
        private StiReport report;
        private Form form;
        private bool loading;

        public StiDesignerControl()
        {
            var toolStrip = new ToolStrip { Dock = DockStyle.Top };
            toolStrip.Items.Add(new ToolStripButton("Save", null, (s, e) => Save()));
            var statusStrip = new StatusStrip { Dock = DockStyle.Bottom };
            statusStrip.Items.Add(new ToolStripStatusLabel("Check for issues") { IsLink = true });
            statusStrip.Items[0].Click += sbpReportChecker_Click;
            pageText.TextChanged += PageTextChanged;
            Controls.Add(pageText);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(dictionaryTree);
            Controls.Add(checks);
            Controls.Add(caption);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
        }

        public StiReport Report
        {
            get { return report; }
            set
            {
                report = value;
                ShowReport();
            }
        }

        public bool ShowCaption
        {
            get { return caption.Visible; }
            set { caption.Visible = value; }
        }

        /// <summary>
        /// Raises the saving event for the report; it is no longer modified afterwards.
        /// </summary>
        public void Save()
        {
            StiOptions.Engine.GlobalEvents.InvokeSavingReportInDesigner(this, new StiSavingObjectEventArgs());
            report.IsModified = false;
        }

        /// <summary>
        /// Opens the report checker: the issues that the check engine finds, listed below the page.
        /// </summary>
        public void sbpReportChecker_Click(object sender, EventArgs e)
        {
            checks.Items.Clear();
            checks.Items.AddRange(new StiCheckEngine().CheckReport(report).Cast<object>().ToArray());
            if (checks.Items.Count == 0)
            {
                checks.Items.Add("No issues found.");
            }
            checks.Visible = true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (form != null)
            {
                form.FormClosing -= FormClosingDesigner;
            }
            form = FindForm();
            if (form != null)
            {
                form.FormClosing += FormClosingDesigner;
            }
        }

        private void FormClosingDesigner(object sender, FormClosingEventArgs e)
        {
            var args = new CancelEventArgs();
            StiOptions.Engine.GlobalEvents.InvokeClosingDesigner(this, args);
            e.Cancel |= args.Cancel;
        }

        private void ShowReport()
        {
            loading = true;
            caption.Text = report == null ? string.Empty : report.ReportAlias;
            dictionaryTree.Nodes.Clear();
            pageText.Lines = new string[0];
            if (report != null)
            {
                var root = dictionaryTree.Nodes.Add("Business Objects");
                foreach (var businessObject in report.Dictionary.BusinessObjects)
                {
                    root.Nodes.Add(CreateNode(businessObject));
                }
                root.Expand();
                pageText.Lines = report.Pages[0].Components.Select(text => text.Text).ToArray();
            }
            loading = false;
        }

        private static TreeNode CreateNode(StiBusinessObject businessObject)
        {
            var node = new TreeNode(businessObject.Name);
            foreach (var child in businessObject.BusinessObjects)
            {
                node.Nodes.Add(CreateNode(child));
            }
            foreach (var column in businessObject.Columns)
            {
                node.Nodes.Add(column.Name + " (" + column.Type.Name + ")");
            }
            return node;
        }

        private void PageTextChanged(object sender, EventArgs e)
        {
            if (loading || report == null)
            {
                return;
            }
            var components = report.Pages[0].Components;
            components.Clear();
            components.AddRange(pageText.Lines.Select((line, i) => new StiText { Name = "Text" + (i + 1), Text = line }));
            report.IsModified = true;
        }
    }

    public sealed class StiRibbonDesignerControl : StiDesignerControl
    {
        public bool ShowHelp { get; set; }
    }
}
