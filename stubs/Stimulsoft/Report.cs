// Stand-in for the Stimulsoft report engine (namespaces Stimulsoft.Report, Stimulsoft.Report.Engine and
// Stimulsoft.Report.Components): a report with its pages and its business-object dictionary, packed to a string
// and loaded back without loss, filled with registered business objects and rendered as rows of text that can be
// shown, printed to a file (there is no printer here) or exported. There is no script, layout or drawing: a page
// holds text components, each one line whose {Object.Property} expressions are filled from the registered data
// (see Render.cs).
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Viewer;

namespace Stimulsoft.Report
{
    public enum StiReportUnitType
    {
        Centimeters,
        HundredthsOfInch,
        Inches,
        Millimeters
    }

    public enum StiReportLanguageType
    {
        CSharp,
        VB,
        JS
    }

    public enum StiExportFormat
    {
        Text
    }

    /// <summary>
    /// A business object registered in a report: its data, a single object or a list of them.
    /// </summary>
    public class StiBusinessObjectData
    {
        public StiBusinessObjectData(string category, string name, string alias, object businessObjectValue)
        {
            Category = category;
            Name = name;
            Alias = alias;
            BusinessObjectValue = businessObjectValue;
        }

        public string Category { get; private set; }

        public string Name { get; private set; }

        public string Alias { get; private set; }

        public object BusinessObjectValue { get; private set; }
    }

    public class StiPagesCollection : List<StiPage>
    {
    }

    internal static class StiXml
    {
        /// <summary>
        /// An attribute for a value that may be null; null (no attribute) for null, so that it reads back as null.
        /// </summary>
        public static XAttribute Attribute(string name, string value)
        {
            return value == null ? null : new XAttribute(name, value);
        }
    }

    public class StiReport : IDisposable
    {
        public StiReport()
        {
            EngineVersion = StiEngineVersion.EngineV1;
            ReportUnit = StiReportUnitType.Centimeters;
            ScriptLanguage = StiReportLanguageType.CSharp;
            Pages = new StiPagesCollection { new StiPage { Name = "Page1" } };
            Dictionary = new StiDictionary(this);
            BusinessObjectsStore = new List<StiBusinessObjectData>();
        }

        public StiEngineVersion EngineVersion { get; set; }

        public string ReportName { get; set; }

        public string ReportAlias { get; set; }

        public StiReportUnitType ReportUnit { get; set; }

        public StiReportLanguageType ScriptLanguage { get; set; }

        public StiPagesCollection Pages { get; private set; }

        public StiDictionary Dictionary { get; private set; }

        /// <summary>
        /// The business objects registered with <see cref="RegBusinessObject"/>.
        /// </summary>
        public List<StiBusinessObjectData> BusinessObjectsStore { get; private set; }

        public bool IsModified { get; set; }

        /// <summary>
        /// The rows of text that <see cref="Render()"/> made; null while the report is not rendered.
        /// </summary>
        public List<string> RenderedLines { get; private set; }

        public bool IsRendered
        {
            get { return RenderedLines != null; }
        }

        public void RegBusinessObject(string name, object value)
        {
            BusinessObjectsStore.RemoveAll(data => data.Name == name);
            BusinessObjectsStore.Add(new StiBusinessObjectData(string.Empty, name, name, value));
            RenderedLines = null;
        }

        /// <summary>
        /// The report's template (not its data) as XML, compressed and written in base64.
        /// </summary>
        public string SavePackedReportToString()
        {
            var xml = new XElement("StiReport",
                StiXml.Attribute("ReportName", ReportName),
                StiXml.Attribute("ReportAlias", ReportAlias),
                new XAttribute("EngineVersion", EngineVersion),
                new XAttribute("ReportUnit", ReportUnit),
                new XAttribute("ScriptLanguage", ScriptLanguage),
                Pages.Select(page => page.ToXml()),
                Dictionary.ToXml());
            var bytes = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
            using (var stream = new MemoryStream())
            {
                using (var zip = new GZipStream(stream, CompressionMode.Compress))
                {
                    zip.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public StiReport LoadPackedReportFromString(string packedReport)
        {
            XElement xml;
            using (var stream = new GZipStream(new MemoryStream(Convert.FromBase64String(packedReport)), CompressionMode.Decompress))
            {
                xml = XElement.Load(stream);
            }
            ReportName = (string)xml.Attribute("ReportName");
            ReportAlias = (string)xml.Attribute("ReportAlias");
            EngineVersion = (StiEngineVersion)Enum.Parse(typeof(StiEngineVersion), (string)xml.Attribute("EngineVersion"));
            ReportUnit = (StiReportUnitType)Enum.Parse(typeof(StiReportUnitType), (string)xml.Attribute("ReportUnit"));
            ScriptLanguage = (StiReportLanguageType)Enum.Parse(typeof(StiReportLanguageType), (string)xml.Attribute("ScriptLanguage"));
            Pages.Clear();
            Pages.AddRange(xml.Elements("Page").Select(StiPage.FromXml));
            Dictionary.FromXml(xml.Element("Dictionary"));
            RenderedLines = null;
            IsModified = false;
            return this;
        }

        /// <summary>
        /// Compiles the report's script; the stand-in's reports have none.
        /// </summary>
        public void Compile()
        {
        }

        public StiReport Render()
        {
            RenderedLines = StiTextRenderer.Render(this);
            return this;
        }

        /// <summary>
        /// Shows the rendered report in a preview window.
        /// </summary>
        public void Show()
        {
            CreatePreview().Show();
        }

        public void ShowDialog()
        {
            using (var preview = CreatePreview())
            {
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// Prints the rendered report. There is no printer: the pages go to a file, chosen in the print dialog or,
        /// without it, the report's name with ".prn" in the temporary folder. Gives the file, or null when the
        /// dialog was cancelled.
        /// </summary>
        public string Print(bool showPrintDialog = true)
        {
            var fileName = Path.Combine(Path.GetTempPath(), (string.IsNullOrEmpty(ReportName) ? "Report" : ReportName) + ".prn");
            if (showPrintDialog)
            {
                using (var dialog = new SaveFileDialog { Title = "Print to file", FileName = fileName })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return null;
                    }
                    fileName = dialog.FileName;
                }
            }
            ExportDocument(StiExportFormat.Text, fileName);
            return fileName;
        }

        public void ExportDocument(StiExportFormat format, string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                ExportDocument(format, stream);
            }
        }

        public void ExportDocument(StiExportFormat format, Stream stream)
        {
            if (!IsRendered)
            {
                Render();
            }
            var bytes = Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, RenderedLines) + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
        }

        private StiPreviewForm CreatePreview()
        {
            if (!IsRendered)
            {
                Render();
            }
            return new StiPreviewForm(this);
        }
    }
}

namespace Stimulsoft.Report.Engine
{
    public enum StiEngineVersion
    {
        EngineV1,
        EngineV2
    }
}

namespace Stimulsoft.Report.Components
{
    /// <summary>
    /// A line of text on a page, with {Object.Property} expressions.
    /// </summary>
    public class StiText
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class StiComponentsCollection : List<StiText>
    {
    }

    public class StiPage
    {
        public StiPage()
        {
            PaperSize = PaperKind.A4;
            Components = new StiComponentsCollection();
        }

        public string Name { get; set; }

        public PaperKind PaperSize { get; set; }

        public StiComponentsCollection Components { get; private set; }

        internal XElement ToXml()
        {
            return new XElement("Page",
                StiXml.Attribute("Name", Name),
                new XAttribute("PaperSize", PaperSize),
                Components.Select(text => new XElement("Text", StiXml.Attribute("Name", text.Name), text.Text ?? string.Empty)));
        }

        internal static StiPage FromXml(XElement xml)
        {
            var page = new StiPage
            {
                Name = (string)xml.Attribute("Name"),
                PaperSize = (PaperKind)Enum.Parse(typeof(PaperKind), (string)xml.Attribute("PaperSize"))
            };
            page.Components.AddRange(xml.Elements("Text").Select(text => new StiText { Name = (string)text.Attribute("Name"), Text = text.Value }));
            return page;
        }
    }
}
