/*
 * Stands in for the server's "documents" service (client: 008's DocumentService, through ServiceClientFactory):
 * the list rows kept in the store, and the documents kept there with their rows, costs and transactions
 * (StoreLedger); a document's list row names the stores that it moves goods in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Localization;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("documents")]
    public class DocumentService
    {
        private readonly EntityStore store;

        public DocumentService(EntityStore store)
        {
            this.store = store;
        }

        public List<AbstractDocumentListRecord> GetIncomingDocumentsRecords(DocumentType documentType, DateTime dateFrom, DateTime dateTo)
        {
            var ledger = new StoreLedger(store);
            return ledger.Documents
                .Where(d => d.DocumentType.Equals(documentType) && d.DateIncoming.Date >= dateFrom.Date && d.DateIncoming.Date <= dateTo.Date)
                .Select(d =>
                {
                    var record = ToRecord(d);
                    record.StoresList = ledger.AllMovements(d).Select(movement => movement.Store).Where(s => s != null).Distinct();
                    return record;
                })
                .ToList();
        }

        public List<AbstractDocument> GetDocuments(DocumentType documentType, List<Guid> ids)
        {
            return store.All<AbstractDocument>().Where(d => d.DocumentType.Equals(documentType) && ids.Contains(d.Id)).ToList();
        }

        public Dictionary<Guid, decimal> GetDocumentsItemsCosts(List<Guid> documentIds)
        {
            var ledger = new StoreLedger(store);
            return store.All<AbstractDocument>().Where(d => documentIds.Contains(d.Id))
                .SelectMany(d => ledger.ItemsCosts(d)).ToDictionary(cost => cost.Key, cost => cost.Value);
        }

        public Dictionary<Guid, List<StoreTransactionInfo>> GetDocumentsTransactions(List<Guid> documentIds)
        {
            var ledger = new StoreLedger(store);
            return store.All<AbstractDocument>().Where(d => documentIds.Contains(d.Id)).ToDictionary(d => d.Id, ledger.Transactions);
        }

        public List<StoreTransactionInfo> GetDocumentTransactions(Guid documentId)
        {
            return new StoreLedger(store).Transactions(store.Get<AbstractDocument>(documentId));
        }

        public Dictionary<Guid, decimal> GetBuyersBalances(DateTime date)
        {
            return store.All<AbstractInvoice>()
                .Where(d => (d is OutgoingInvoice || d is IncomingReturnedInvoice) && d.Supplier != null && d.DateIncoming.Date <= date.Date)
                .GroupBy(d => d.Supplier.Id)
                .ToDictionary(g => g.Key, g => g.Sum(d => (d is OutgoingInvoice ? 1 : -1) * d.Items.Sum(item => item.Sum ?? 0)));
        }

        /// <summary>
        /// The list row of a document: an invoice of returned goods names the invoice that they came with.
        /// </summary>
        private static AbstractDocumentListRecord ToRecord(AbstractDocument document)
        {
            var incomingReturned = document as IncomingReturnedInvoice;
            if (incomingReturned != null)
                return new IncomingReturnedInvoiceListRecord(document.Id, document.DocumentType, document.DocumentNumber, document.DateIncoming, document.Comment, Caption(incomingReturned.OutgoingInvoice));
            var returned = document as ReturnedInvoice;
            return new AccountingDocumentListRecord(document.Id, document.DocumentType, document.DocumentNumber, document.DateIncoming, document.Comment,
                returned == null ? null : Caption(returned.IncomingInvoice));
        }

        private static string Caption(AbstractDocument document)
        {
            return document == null ? string.Empty : string.Format("{0} {1} {2:d}", document.DocumentType.GetLocalName(), document.DocumentNumber, document.DateIncoming);
        }

        public List<AbstractDocumentListRecord> GetIncomingDocumentsRecordsByIds(DocumentType documentType, List<Guid> ids)
        {
            return store.All<AbstractDocumentListRecord>().Where(r => r.Type.Equals(documentType) && ids.Contains(r.Id)).ToList();
        }
    }
}
