// Stand-in for the Stimulsoft report viewer (namespace Stimulsoft.Report.Viewer): a window showing the rendered
// report's rows of text, with Print (to a file) and Export (as text).
using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Report.Viewer
{
    public class StiPreviewForm : Form
    {
        public StiPreviewForm(StiReport report)
        {
            Text = "Preview - " + report.ReportAlias;
            Size = new Size(900, 600);
            var text = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 10),
                Lines = report.RenderedLines.ToArray()
            };
            var toolStrip = new ToolStrip { Dock = DockStyle.Top };
            toolStrip.Items.Add(new ToolStripButton("Print", null, (s, e) => report.Print()));
            toolStrip.Items.Add(new ToolStripButton("Export", null, (s, e) =>
            {
                using (var dialog = new SaveFileDialog { Title = "Export", Filter = "Text (*.txt)|*.txt", FileName = report.ReportName + ".txt" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        report.ExportDocument(StiExportFormat.Text, dialog.FileName);
                    }
                }
            }));
            Controls.Add(text);
            Controls.Add(toolStrip);
            Shown += (s, e) => text.Select(0, 0);
        }
    }
}
