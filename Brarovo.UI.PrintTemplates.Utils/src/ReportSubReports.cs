using System;
using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Subreport with sales information
    /// </summary>
    public interface ISalesSubReport
    {
        /// <summary>
        /// Information about all printed sales documents including area information
        /// </summary>
        IEnumerable<ReportDocumentInfo> DocumentInfos { get; }

        /// <summary>
        /// Filter for sales documents from which the data will be summed
        /// </summary>
        Func<DocumentType, bool> Filter { get; }

        /// <summary>
        /// Processes sales documents and produces print template factory
        /// </summary>
        /// <param name="sales">Sales data source</param>
        IMultiReportFactory GetData(IEnumerable<DishSale> sales);
    }

    /// <summary>
    /// Subreport with write-offs information
    /// </summary>
    public interface IWriteOffSubReport
    {
        /// <summary>
        /// Information about all printed write-off documents including area information
        /// </summary>
        IEnumerable<ReportDocumentInfo> DocumentInfos { get; }

        /// <summary>
        /// Filter for write-offs documents from which the data will be summed
        /// </summary>
        Func<DocumentType, bool> Filter { get; }

        /// <summary>
        /// Processes write-off documents and produces print template factory
        /// </summary>
        /// <param name="map">Store data source broken down per document</param>
        IMultiReportFactory GetData(Dictionary<Guid, List<StoreTransactionInfo>> map);
    }

    /// <summary>
    /// Subreport with documents and their cost information
    /// </summary>
    public interface IDocumentWithCostSubReport
    {
        /// <summary>
        /// Type names of the documents with identifications to process
        /// </summary>
        Dictionary<DocumentType, List<Guid>> TypeIds { get; }

        /// <summary>
        /// Filter for documents from which the data will be summed
        /// </summary>
        Func<DocumentType, bool> Filter { get; }

        /// <summary>
        /// Processes documents and produces print template factory
        /// </summary>
        /// <param name="source">Documents data source</param>
        /// <param name="costs">Costs per individual document</param>
        IMultiReportFactory GetData(Dictionary<DocumentType, List<AbstractDocument>> source, Dictionary<Guid, decimal> costs);
    }

    /// <summary>
    /// Subreport with OLAP information about sales
    /// </summary>
    public interface IOlapSubReport
    {
        /// <summary>
        /// Name of row fields
        /// </summary>
        IEnumerable<string> RowFields { get; }

        /// <summary>
        /// Name of column fields
        /// </summary>
        IEnumerable<string> ColFields { get; }

        /// <summary>
        /// Filtration for OLAP report
        /// </summary>
        Dictionary<string, FilterCriteria> Filters { get; }

        /// <summary>
        /// Name of aggregated fields
        /// </summary>
        IEnumerable<string> AggregateFields { get; }

        /// <summary>
        /// Receives OLAP report and produces print template factory
        /// </summary>
        /// <param name="source">OLAP report data source</param>
        IMultiReportFactory GetData(Brarovo.Data.Report source);
    }
}
