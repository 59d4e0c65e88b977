/*
 * Runs the sub-report's row, column, aggregate and filter settings as a SALES OLAP query, waits
 * for it through CallSync, and lets the sub-report turn the resulting Report into a print factory;
 * a null sub-report throws BrarovoException.
 */
using Brarovo.Common.Data;
using Brarovo.Data;
using Brarovo.Framework.Common;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Utils
{
	public class OlapReportBuilder : ReportBuilder
	{
		private readonly IOlapSubReport subReport;

		public OlapReportBuilder(IOlapSubReport subReport)
		{
			this.subReport = subReport;
		}

		public override IMultiReportFactory BuildReport()
		{
			if (subReport == null)
				throw new BrarovoException("OlapSubReport is null.");
			return subReport.GetData(ServiceClientFactory.OlapReportService.BuildReport(OlapReports.SALES, null, subReport.RowFields.ToList(), subReport.ColFields.ToList(), subReport.AggregateFields.ToList(), subReport.Filters).CallSync());
		}
	}
}
