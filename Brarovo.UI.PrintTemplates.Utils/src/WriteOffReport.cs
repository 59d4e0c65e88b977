/*
 * Builds a write-off report: it requires a sub-report, fetches the transactions of the
 * sub-report's documents by id from the document service, waits synchronously, and lets the
 * sub-report build the report factory from them. ReportDocumentInfo describes one such document.
 */
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class WriteOffReportBuilder : ReportBuilder
    {
        private readonly IWriteOffSubReport subReport;

        public WriteOffReportBuilder(IWriteOffSubReport subReport)
        {
            this.subReport = subReport;
        }

        public override IMultiReportFactory BuildReport()
        {
            if (subReport == null)
            {
                throw new BrarovoException("SalesSubReport is null.");
            }

            // The call blocks on CallSync, so a failing service call surfaces here to the caller.
            var writeOffs = ServiceClientFactory.DocumentService.GetDocumentsTransactions(subReport.DocumentInfos.Select(di => di.Id).ToList());

            return subReport.GetData(writeOffs.CallSync());
        }
    }

    /// <summary>
    /// The builders send only Id to the services, while stores, date and number remain available to
    /// the sub-report.
    /// </summary>
    public class ReportDocumentInfo
    {
        public System.Guid Id { get; set; }
        public System.Collections.Generic.IEnumerable<Brarovo.Data.Store> Stores { get; set; }
        public System.DateTime DocumentDateTime { get; set; }
        public string DocumentNumber { get; set; }
    }

}
