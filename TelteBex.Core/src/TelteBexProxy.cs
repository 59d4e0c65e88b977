/*
 * Declares two contracts. One is a converter that takes a list of external documents through
 * Update and exposes a Csv1CData and a Type. The other is a read-only view of one export record's
 * dates, sums, stores, numbers and departments, plus the source document it describes.
 */
using System;
using System.Collections.Generic;

using Brarovo.Common;
using Brarovo.Data;

using log4net;

namespace TelteBex.Core
{
    public interface ICsv1CDataConverter
    {
        Csv1CData Csv1CData { get; }
        void Update(List<ExternalDocument> docs);
        Type Type { get; }
    }

    public interface IExportDocumentRecord
    {
        DateTime? DateCreated { get; }
        bool Processed { get; }
        decimal? SumWithoutNds { get; }
        decimal? NdsSum { get; }
        decimal? SumWithNds { get; }
        string Provider { get; }
        string Comment { get; }
        string StoreFrom { get; }
        string StoreTo { get; }
        DateTime? Date { get; }
        string Number { get; }
        string DocumentType { get; }
        DateTime? DateChanged { get; }
        int? CashRegNumber { get; }
        int? SessionNumber { get; }
        Guid Id { get; }
        /// <summary>
        /// SessionOrdersDocumentRecord returns the document it wraps here.
        /// </summary>
        ExternalDocument ExternalDocument { get; }
        string Departments { get; }
    }
}
