using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// A report of one or more pages of a print template, each filled with its own data.
    /// </summary>
    public interface IMultiReportFactory
    {
        /// <summary>
        /// The report with a page for each part of the data, filled and ready to render.
        /// </summary>
        StiReport CreateReport();
    }

    /// <summary>
    /// Gets a report's data from the server and makes the report of it.
    /// </summary>
    public abstract class ReportBuilder
    {
        public abstract IMultiReportFactory BuildReport();
    }
}
