using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class DocumentWithCostReportBuilder : ReportBuilder
    {
        private readonly IDocumentWithCostSubReport subReport;

        public DocumentWithCostReportBuilder(IDocumentWithCostSubReport subReport)
        {
            this.subReport = subReport;
        }

        public override IMultiReportFactory BuildReport()
        {
            if (subReport == null)
            {
                throw new BrarovoException("DocumentWithCostSubReport is null.");
            }

            var typeIds = subReport.TypeIds.Where(p => subReport.Filter(p.Key)).ToList();
            var documents = typeIds.ToDictionary(p => p.Key, p => ServiceClientFactory.DocumentService.GetDocuments(p.Key, p.Value).CallSync());
            var costs = ServiceClientFactory.DocumentService.GetDocumentsItemsCosts(typeIds.SelectMany(p => p.Value).ToList());

            return subReport.GetData(documents, costs.CallSync());
        }
    }
}
