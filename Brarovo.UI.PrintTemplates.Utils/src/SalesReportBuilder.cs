/*
 * Builds a sales report: it requires a sub-report, asks the sales report service for the sales of
 * the sub-report's document ids, blocks until the answer arrives, and lets the sub-report turn
 * that answer into the report factory.
 */
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class SalesReportBuilder : ReportBuilder
    {
        private readonly ISalesSubReport subReport;

        public SalesReportBuilder(ISalesSubReport subReport)
        {
            this.subReport = subReport;
        }
        
        public override IMultiReportFactory BuildReport()
        {
            if (subReport == null)
            {
                throw new BrarovoException("SalesSubReport is null.");
            }

            // Only the document ids are sent, and the sub-report decides how the returned sales
            // are shaped.
            var sales = ServiceClientFactory.SalesReportService.GetSalesByDocumentIds(subReport.DocumentInfos.Select(di => di.Id).ToList());

            return subReport.GetData(sales.CallSync());
        }
    }
}
